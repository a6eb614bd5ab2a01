// Stand-in for the Unity engine (UnityEngine): the frame loop, scene loading, messages and the
// engine's static services (Time, Input, Screen, Application, Debug, Random, Resources). The start
// (host/) registers the scene builders and drives the frames in the engine's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly List<(Object target, float due)> doomed = new List<(Object, float)>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        internal static int pendingLevel = -1;
        static Vector3? pendingTap;

        /// <summary>Unscaled seconds since the loop began; sounds are timed by it.</summary>
        public static float clock { get; private set; }
        public static int loadedLevel { get; private set; } = -1;
        /// <summary>Exceptions the scripts threw; the engine logs them and goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        public static void RegisterScene(int index, Action build) => scenes[index] = build;

        /// <summary>Takes a template (prefab) out of the running scene: it is only copied.</summary>
        public static GameObject Template(GameObject go)
        {
            foreach (var t in Hierarchy(go)) objects.Remove(t.gameObject);
            foreach (var c in Hierarchy(go).SelectMany(t => t.gameObject.components)) components.Remove(c);
            return go;
        }

        /// <summary>Destroys every object but those kept, builds scene n and wakes its objects.</summary>
        public static void LoadScene(int index)
        {
            foreach (var go in objects.ToArray())
                if (!go.kept && go.transform.parent == null) DestroyNow(go);
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            loadedLevel = index;
            foreach (var go in objects.ToArray()) Awaken(go);
            Flush(true);
        }

        /// <summary>Ends everything, kept objects too, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) DestroyNow(go);
            doomed.Clear();
            errors.Clear();
            GUI.drawn.Clear();
            pendingLevel = -1;
            pendingTap = null;
            Input.released = false;
            Time.timeScale = 1f;
            Time.time = clock = 0f;
        }

        /// <summary>A tap released in the next frame, at GUI coordinates (origin top left).</summary>
        public static void Tap(float x, float y) => pendingTap = new Vector3(x, Screen.height - y, 0);

        /// <summary>One frame: Start, physics, Update, animation, LateUpdate, OnGUI, destroys, load.</summary>
        public static void Step()
        {
            clock += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.released = pendingTap.HasValue;
            if (pendingTap.HasValue) Input.mousePosition = pendingTap.Value;
            pendingTap = null;

            foreach (var b in Live()) if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            // Physics steps once a frame here, with the scaled frame time; Unity steps it on a
            // fixed timestep, zero or more times a frame.
            Physics2D.Step(Time.deltaTime);
            Phase("Update");
            foreach (var a in Live().OfType<Animator>()) if (Live(a)) a.Tick(Time.deltaTime);
            Phase("LateUpdate");
            GUI.drawn.Clear();
            Phase("OnGUI");
            Flush(false);
            Input.released = false;
            if (pendingLevel >= 0)
            {
                int n = pendingLevel;
                pendingLevel = -1;
                LoadScene(n);
            }
        }

        static void Phase(string message)
        {
            foreach (var b in Live()) if (b.started && Live(b)) Call(b, message);
        }

        static List<Behaviour> Live() => components.OfType<Behaviour>().Where(Live).ToList();
        internal static bool Live(Component c) =>
            !c.destroyed && (!(c is Behaviour b) || b.enabled) && c.gameObject.activeInHierarchy;

        internal static void Awaken(GameObject go)
        {
            foreach (var t in Hierarchy(go))
                if (t.gameObject.activeInHierarchy)
                    foreach (var c in t.gameObject.components.ToArray())
                        if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
        }

        static IEnumerable<Transform> Hierarchy(GameObject go) =>
            new[] { go.transform }.Concat(go.transform.children.SelectMany(c => Hierarchy(c.gameObject)));

        /// <summary>What a scene button or an animation event does: the message to an object.</summary>
        public static void SendMessage(GameObject go, string message, object arg = null)
        {
            // A component without the method is skipped silently, whereas Unity's
            // GameObject.SendMessage, with its default options, logs an error when nothing
            // receives the message.
            foreach (var c in go.components.ToArray()) if (Live(c)) Call(c, message, arg);
        }

        internal static void Call(Component c, string message, object arg = null)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Debug.LogError(e.InnerException);
            }
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target) doomed.Add((target, Time.time + delay));
        }

        static void Flush(bool all)
        {
            foreach (var d in doomed.ToArray())
                if (all || d.due <= Time.time) { doomed.Remove(d); DestroyNow(d.target); }
        }

        static void DestroyNow(Object target)
        {
            if (target is GameObject go)
            {
                foreach (var t in Hierarchy(go).Reverse().ToList())
                {
                    objects.Remove(t.gameObject);
                    foreach (var c in t.gameObject.components) { c.destroyed = true; components.Remove(c); }
                    t.gameObject.destroyed = true;
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (target is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
            else target.destroyed = true;
        }

        /// <summary>A live copy of a template with its components' values and its children.</summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            foreach (var c in Hierarchy(copy).SelectMany(h => h.gameObject.components))
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (!building) Awaken(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(parent == null ? original.name + "(Clone)" : original.name)
            {
                tag = original.tag,
                active = original.active
            };
            map[original] = go;
            var t = go.transform;
            t.parent = parent;
            // Only position and scale are copied, so a cloned child keeps the identity rotation;
            // Unity's Instantiate copies rotations too.
            t.position = original.transform.position;
            t.localScale = original.transform.localScale;
            map[original.transform] = t;
            foreach (var c in original.components.Skip(1))
            {
                // Copy is a memberwise clone, so a list or other non-engine reference field is
                // shared with the template; Unity gives each instance its own copy of serialized
                // fields.
                var cc = (Component)c.Copy();
                cc.awoken = cc.started = false;
                cc.Cloned();
                go.Attach(cc);
                map[c] = cc;
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, t, map);
            return go;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float time;
    }

    public enum KeyCode { Mouse0 = 323 }

    public static class Input
    {
        internal static bool released;
        public static Vector3 mousePosition;
        /// <summary>
        /// Only Mouse0 is ever reported, and only in the frame after a Tap; Unity reports whatever
        /// key the device releases.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Mouse0 && released;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public static class Application
    {
        /// <summary>
        /// This is a writable field that defaults to Android; in Unity, Application.platform is
        /// read-only and names the running platform.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        static string dataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "runner-save");

        /// <summary>A folder on this machine; tests point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set => dataPath = value;
        }

        public static void LoadLevel(int index) => EngineLoop.pendingLevel = index;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("ERROR: " + message);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * generator.Next(0, (1 << 24) + 1) / (float)(1 << 24);
    }

    /// <summary>
    /// Load never fails: any path gives a new AudioClip named after it, whereas Unity returns null
    /// when no asset lies at the path.
    /// </summary>
    public static class Resources
    {
        /// <summary>A blank placeholder with the asked name.</summary>
        public static Object Load(string path) => new AudioClip { name = path };
    }
}
