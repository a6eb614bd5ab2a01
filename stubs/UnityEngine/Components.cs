// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use, with the
// plainest 2D physics and animation that let them run. Nothing is rendered or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            EngineLoop.components.OfType<Camera>().FirstOrDefault(c => EngineLoop.Live(c) && c.tag == "MainCamera");
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float endsAt = -1f;
        AudioClip playing;

        public void Play()
        {
            playing = clip;
            endsAt = clip ? EngineLoop.clock + clip.length : -1f;
        }

        public void Stop() => endsAt = -1f;

        /// <summary>True while the clip that was started lasts.</summary>
        public bool isPlaying => playing && playing == clip && EngineLoop.clock < endsAt;
    }

    public class Animator : Behaviour
    {
        RuntimeAnimatorController controller;
        Dictionary<string, int> values = new Dictionary<string, int>();
        Dictionary<AnimationClip, float> playing = new Dictionary<AnimationClip, float>();
        bool stopped;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set { controller = value; playing.Clear(); }
        }

        public void SetBool(string name, bool value) => values[name] = value ? 1 : 0;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && v != 0;
        public void SetInteger(string name, int value) => values[name] = value;
        public void Stop() => stopped = true;

        internal override void Cloned()
        {
            values = new Dictionary<string, int>(values);
            playing = new Dictionary<AnimationClip, float>();
        }

        /// <summary>
        /// A clip plays while its parameter is on (the entry state's always); at its end it sends
        /// its message to the object, once, or each time round when it loops.
        /// </summary>
        internal void Tick(float deltaTime)
        {
            if (stopped || !controller) return;
            foreach (var clip in controller.clips)
            {
                // Here a clip plays only while its bool is on and sends its message when it ends,
                // whereas Unity runs an animator state machine and sends animation events at the
                // times set in each clip.
                if (clip.parameter != null && !GetBool(clip.parameter)) { playing.Remove(clip); continue; }
                playing.TryGetValue(clip, out var t);
                if (t > clip.length) continue;
                t += deltaTime;
                playing[clip] = t;
                if (t < clip.length) continue;
                playing[clip] = clip.loop ? 0f : float.MaxValue;
                EngineLoop.SendMessage(gameObject, clip.message);
                if (stopped || destroyed) return;
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        public bool isKinematic;
        internal bool sleeping;

        /// <summary>One 0.02 s physics step of the force over the mass.</summary>
        public void AddForce(Vector2 force)
        {
            sleeping = false;
            velocity = velocity + force * (0.02f / mass);
        }

        public void Sleep() { sleeping = true; velocity = new Vector2(0, 0); }
        public void WakeUp() => sleeping = false;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
    }

    /// <summary>
    /// Gravity, landing on static colliders and trigger overlaps, once a frame before Update.
    /// </summary>
    internal static class Physics2D
    {
        const float Gravity = -9.81f, Touch = 0.01f;
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static List<(BoxCollider2D, BoxCollider2D)> overlaps = new List<(BoxCollider2D, BoxCollider2D)>();

        internal static void Step(float dt)
        {
            var boxes = EngineLoop.components.OfType<BoxCollider2D>().Where(EngineLoop.Live).ToList();
            foreach (var body in EngineLoop.components.OfType<Rigidbody2D>().Where(EngineLoop.Live).ToList())
            {
                if (body.isKinematic || body.sleeping) continue;
                body.velocity = body.velocity + new Vector2(0, Gravity * body.gravityScale * dt);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
                var own = body.GetComponent<BoxCollider2D>();
                if (own == null || !EngineLoop.Live(own) || own.isTrigger) continue;
                foreach (var ground in boxes)
                {
                    // Only bodies without a Rigidbody2D act as ground, and only from above: two
                    // dynamic bodies pass through each other and nothing is pushed sideways,
                    // unlike Unity's solver.
                    if (ground.isTrigger || ground == own || ground.GetComponent<Rigidbody2D>() != null) continue;
                    var pair = (own, ground);
                    float top = Max(ground).y, bottom = Min(own).y;
                    bool across = Min(own).x < Max(ground).x && Max(own).x > Min(ground).x;
                    if (across && body.velocity.y <= 0 && bottom < top + Touch && bottom > top - 0.5f)
                    {
                        body.transform.position = body.transform.position + new Vector3(0, top - bottom, 0);
                        body.velocity = new Vector2(body.velocity.x, 0);
                        if (contacts.Add(pair))
                        {
                            EngineLoop.SendMessage(own.gameObject, "OnCollisionEnter2D", new Collision2D { collider = ground });
                            EngineLoop.SendMessage(ground.gameObject, "OnCollisionEnter2D", new Collision2D { collider = own });
                        }
                    }
                    else contacts.Remove(pair);
                }
            }

            var now = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    if (Min(a).x < Max(b).x && Max(a).x > Min(b).x && Min(a).y < Max(b).y && Max(a).y > Min(b).y)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now) Tell(a, b, overlaps.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var (a, b) in overlaps) if (!now.Contains((a, b))) Tell(a, b, "OnTriggerExit2D");
            overlaps = now;
        }

        static void Tell(BoxCollider2D a, BoxCollider2D b, string message)
        {
            if (a.destroyed || b.destroyed) return;
            EngineLoop.SendMessage(a.gameObject, message, b);
            EngineLoop.SendMessage(b.gameObject, message, a);
        }

        static Vector2 Centre(BoxCollider2D c) => (Vector2)c.transform.position + c.offset;
        static Vector2 Min(BoxCollider2D c) => Centre(c) + c.size * -0.5f;
        static Vector2 Max(BoxCollider2D c) => Centre(c) + c.size * 0.5f;
    }
}
