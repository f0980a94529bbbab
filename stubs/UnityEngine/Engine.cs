// Not a Unity API: the host's side of the engine stand-in. It holds the loaded scene, sends the
// messages, runs frames (fixed update, 2D physics, update, timers, late update) and loads scenes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The loaded scene's objects in creation order; prefabs are taken out of it.
        /// </summary>
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Timer> timers = new List<Timer>();
        internal static double time;
        internal static int sceneToLoad = -1;
        private static System.Action[] scenes;
        private static bool building;
        private static List<(double due, Object target)> doomed = new List<(double, Object)>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal class Timer
        {
            public MonoBehaviour target;
            public string name;
            public double due, rate;
        }

        /// <summary>
        /// A new launch: every object goes, saved prefs are read again and scene 0 is built.
        /// </summary>
        public static void Launch(params System.Action[] buildScenes)
        {
            Unload(true);
            PlayerPrefs.Reload();
            Random.Seed();
            scenes = buildScenes;
            Load(0);
        }

        public static GameObject Prefab(GameObject root)
        {
            objects.RemoveAll(g => root.Tree().Contains(g));
            return root;
        }

        /// <summary>
        /// Runs one frame; true when it ended by loading a scene, whose Start calls come next frame.
        /// </summary>
        public static bool Frame()
        {
            // Each frame runs FixedUpdate exactly once and advances time by 0.02 s, whereas Unity
            // can run FixedUpdate zero or several times in one frame.
            time += Time.deltaTime;
            Tick("FixedUpdate");
            Physics();
            Tick("Update");
            // A timer that an earlier one cancelled doesn't run.
            foreach (Timer t in timers.Where(t => t.due <= time + 1e-6).ToList().Where(timers.Contains))
            {
                if (t.rate < 0)
                {
                    timers.Remove(t);
                }
                t.due += t.rate;
                t.target.Send(t.name);
            }
            Tick("LateUpdate");
            foreach (var d in doomed.Where(d => d.due <= time + 1e-6).ToList())
            {
                doomed.Remove(d);
                Destroy(d.target, 0);
            }
            if (sceneToLoad < 0)
            {
                return false;
            }
            int index = sceneToLoad;
            sceneToLoad = -1;
            Unload(false);
            Load(index);
            return true;
        }

        internal static void Destroy(Object target, float delay)
        {
            if (delay > 0)
            {
                doomed.Add((time + delay, target));
                return;
            }
            // A zero delay removes the component or object at once, in the middle of the frame;
            // Unity's Destroy takes effect only after the current Update loop.
            if (target is Component c)
            {
                if (c is MonoBehaviour m && m.awoken && m.enabled && c.gameObject.activeInHierarchy)
                {
                    m.Send("OnDisable");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (target is GameObject g && !g.destroyed)
            {
                Notify(g, false);
                g.transform.SetParent(null);
                foreach (GameObject o in g.Tree().ToList())
                {
                    objects.Remove(o);
                    o.destroyed = true;
                    o.components.ForEach(k => k.destroyed = true);
                }
            }
            timers.RemoveAll(t => t.target.destroyed);
        }

        /// <summary>
        /// Awake (once) and OnEnable, or OnDisable, for the behaviours under root that are active.
        /// </summary>
        internal static void Notify(GameObject root, bool on)
        {
            if (!building && objects.Contains(root))
            {
                Notify(root.Tree(), on);
            }
        }

        private static void Notify(IEnumerable<GameObject> list, bool on)
        {
            foreach (GameObject g in list.Where(g => g.activeInHierarchy).ToList())
            {
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (on && !b.awoken)
                    {
                        b.awoken = true;
                        b.Send("Awake");
                    }
                    if (b.enabled && b.awoken && !b.destroyed)
                    {
                        b.Send(on ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        private static void Load(int index)
        {
            int first = objects.Count;
            building = true;
            scenes[index]();
            building = false;
            Notify(objects.Skip(first), true);
        }

        private static void Unload(bool all)
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && (all || !g.persistent)).ToList())
            {
                Destroy(g, 0);
            }
            doomed.Clear();
        }

        private static void Tick(string message)
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy))
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
                b.Send(message);
            }
        }

        /// <summary>
        /// Moves bodies by their velocity, then sends the enter messages of pairs that began to overlap.
        /// </summary>
        private static void Physics()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.Step();
            }
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector2 gap = a.transform.position - b.transform.position;
                    // Colliders are circles compared by centre distance and radius, with no
                    // layers; Unity uses each collider's own shape and the layer collision matrix.
                    if ((a.body != null || b.body != null) && gap.magnitude <= a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            // Only enter messages are sent. Unlike Unity, there is no Stay or Exit message, so
            // code in OnTriggerExit2D or OnCollisionExit2D never runs here.
            var entered = now.Except(touching).ToList();
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Meet(a, b);
                Meet(b, a);
            }
        }

        private static void Meet(Collider2D self, Collider2D other)
        {
            if (self.destroyed || other.destroyed || !self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy)
            {
                return;
            }
            object arg = other;
            string message = "OnTriggerEnter2D";
            if (!self.isTrigger && !other.isTrigger)
            {
                Vector2 a = self.transform.position, b = other.transform.position;
                message = "OnCollisionEnter2D";
                arg = new Collision2D(new ContactPoint2D { normal = (a - b).normalized, point = (a + b) * 0.5f });
            }
            self.gameObject.Send(message, arg);
            if (self.body != null && self.body.gameObject != self.gameObject)
            {
                self.body.gameObject.Send(message, arg);
            }
        }
    }
}
