// Stand-in for the Unity engine's player loop, not the engine: frames of Time.deltaTime, the
// behaviours' Start, Update, FixedUpdate, OnTriggerExit2D and OnDestroy, coroutines, a 2D physics
// step with box triggers, one-frame touches, scene loading, and a log of each change a player would see.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int due;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> overlaps = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static string nextScene;
        static Vector2? nextTouch;
        static bool loading;
        static int frame;

        /// <summary>The touch of this frame, if one began.</summary>
        internal static Vector2? touch;

        /// <summary>Every line printed since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Back to time 0 with no scene, no log and empty PlayerPrefs.</summary>
        public static void Reset()
        {
            Unload();
            frame = 0;
            nextScene = null;
            nextTouch = null;
            Log.Clear();
            PlayerPrefs.values.Clear();
        }

        /// <summary>Destroys every object and builds the scene at once.</summary>
        public static void Load(string name)
        {
            Unload();
            Print("scene " + name);
            loading = true;
            scenes[name]();
            loading = false;
        }

        internal static void LoadAtEndOfFrame(string name)
        {
            nextScene = name;
        }

        /// <summary>One touch that begins at this point, for the next frame only.</summary>
        public static void Touch(float x, float y)
        {
            nextTouch = new Vector2(x, y);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Step();
            }
        }

        public static void Step()
        {
            touch = nextTouch;
            nextTouch = null;
            var behaviours = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours)
            {
                // Only Start is sent, in the frame a behaviour first runs; Unity also calls Awake
                // and OnEnable, which this stub never calls.
                if (started.Add(behaviour)) Send(behaviour, "Start");
            }
            foreach (var behaviour in behaviours) Send(behaviour, "Update");
            // FixedUpdate runs exactly once per frame, after Update; Unity runs it on its own
            // fixed step, before Update and zero or more times per frame.
            foreach (var behaviour in behaviours) Send(behaviour, "FixedUpdate");
            PhysicsStep();
            foreach (var routine in routines.ToList())
            {
                if (routine.due <= frame) Advance(routine);
            }
            foreach (var gameObject in doomed.Where(o => !o.destroyed).Distinct().ToList())
            {
                Remove(gameObject);
                Print(gameObject.name + ": destroyed");
            }
            doomed.Clear();
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                Load(name);
            }
            frame++;
        }

        /// <summary>A line with the game time, on standard output and in Log.</summary>
        public static void Print(string text)
        {
            if (loading) return;
            string line = (frame * (double)Time.deltaTime).ToString("F2", CultureInfo.InvariantCulture) + " " + text;
            Log.Add(line);
            Console.WriteLine(line);
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void Destroy(GameObject gameObject)
        {
            doomed.Add(gameObject);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Advance(routine);
        }

        /// <summary>The active collider under the point, the one created last where several are.</summary>
        internal static Collider2D ColliderAt(Vector2 point)
        {
            return Colliders().LastOrDefault(c => c.Contains(point));
        }

        static void Advance(Routine routine)
        {
            if (routine.owner.gameObject.destroyed || !routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            int frames = 1;
            if (routine.steps.Current is WaitForSeconds wait)
            {
                frames = Math.Max(1, (int)Math.Ceiling(wait.seconds / (double)Time.deltaTime - 0.001));
            }
            routine.due = frame + frames;
        }

        static void PhysicsStep()
        {
            // Bodies move only by their velocity, with no gravity and no collisions, unlike Unity,
            // where a Rigidbody2D falls under gravity by default and solid colliders push back.
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
            }
            var colliders = Colliders().ToList();
            // Only trigger exits are sent; Unity also sends OnTriggerEnter2D and OnTriggerStay2D,
            // which this stub never sends.
            foreach (var mover in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null))
            {
                foreach (var trigger in colliders.Where(c => c.isTrigger && c.gameObject != mover.gameObject))
                {
                    if (mover.Overlaps(trigger))
                    {
                        overlaps.Add((mover, trigger));
                    }
                    else if (overlaps.Remove((mover, trigger)))
                    {
                        SendAll(mover.gameObject, "OnTriggerExit2D", trigger);
                        SendAll(trigger.gameObject, "OnTriggerExit2D", mover);
                    }
                }
            }
        }

        static IEnumerable<BoxCollider2D> Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>());
        }

        static void SendAll(GameObject gameObject, string message, Collider2D other)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, other);
            }
        }

        /// <summary>Calls the message by name, private ones too, as the engine does.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (!behaviour.gameObject.activeInHierarchy || behaviour.gameObject.destroyed) return;
            Call(behaviour, message, args);
        }

        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, args);
        }

        static void Unload()
        {
            foreach (var gameObject in objects.ToList()) Remove(gameObject);
            routines.Clear();
            started.Clear();
            overlaps.Clear();
            doomed.Clear();
        }

        static void Remove(GameObject gameObject)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                // OnDestroy reaches only behaviours whose Start has run; Unity calls it for a
                // behaviour on any object that has been active.
                if (started.Remove(behaviour)) Call(behaviour, "OnDestroy");
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children) Remove(child.gameObject);
        }
    }
}
