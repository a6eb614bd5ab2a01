// Stand-in for the Unity engine (UnityEngine): objects, components and assets at their plainest,
// written from what the game's scripts call. It is not the engine; EngineLoop.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object equals null and is false, as the engine's objects are.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0f) => EngineLoop.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        /// <summary>
        /// Only a GameObject can be copied here, since the cast throws for a component; Unity's
        /// Instantiate also takes a component and returns the clone's matching component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            EngineLoop.Instantiate((GameObject)original, position, rotation);

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            EngineLoop.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// SetActive here only wakes components not yet awoken; Unity also calls OnEnable or
        /// OnDisable on the behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) EngineLoop.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (!EngineLoop.building && EngineLoop.objects.Contains(this)) EngineLoop.Awaken(this);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            EngineLoop.components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return null;
        }

        /// <summary>
        /// Names are matched whole, not as paths, unlike Unity's Find, which walks a path with
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) =>
            EngineLoop.objects.Find(o => o.name == name && o.activeInHierarchy && !o.destroyed);
        public static GameObject FindWithTag(string tag) =>
            EngineLoop.objects.Find(o => o.tag == tag && o.activeInHierarchy && !o.destroyed);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        // A child's world position follows its parent.
        public Vector3 position
        {
            // Parent rotation and scale are ignored, unlike Unity, where a child's world position
            // is also turned and scaled by its parents.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform FindChild(string name) => children.Find(c => c.name == name);
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class Texture2D : Object { }
    public class Sprite : Object { }
    public class Font : Object { }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    /// <summary>
    /// The controller asset at its plainest: which parameter (null for the entry state) starts
    /// which clip, how long the clip lasts and which message its end sends to the object.
    /// </summary>
    public class RuntimeAnimatorController : Object
    {
        public readonly List<AnimationClip> clips = new List<AnimationClip>();
    }

    public class AnimationClip : Object
    {
        public string parameter;
        public float length;
        public string message;
        public bool loop;
    }
}
