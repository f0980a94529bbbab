// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that src/ and example/ call. Engine.cs runs it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            Transform t = ((original as GameObject) ?? (original as Component).gameObject).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = (original as GameObject) ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            foreach (GameObject g in source.Tree())
            {
                var copy = new GameObject(g == source ? g.name + "(Clone)" : g.name) { tag = g.tag, activeSelf = g.activeSelf };
                map[g] = copy;
                map[g.transform] = copy.transform;
                foreach (Component c in g.components.Where(c => !(c is Transform)))
                {
                    Component k = c.Copy();
                    map[c] = k;
                    k.gameObject = copy;
                    copy.components.Add(k);
                }
                copy.transform.SetParent(g == source ? null : (Transform)map[g.transform.parent]);
                copy.transform.localPosition = g.transform.localPosition;
            }
            GameObject root = (GameObject)map[source];
            root.transform.position = position;
            root.transform.rotation = rotation;

            // References that point inside the original now point inside the copy.
            foreach (Component k in map.Values.OfType<Component>().Where(k => !(k is Transform)))
            {
                for (System.Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(k) is Object o && map.TryGetValue(o, out Object mapped))
                        {
                            f.SetValue(k, mapped);
                        }
                    }
                }
            }
            Engine.Notify(root, true);
            return (T)map[original];
        }

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);

        /// <summary>
        /// Unlike Unity, which also accepts a component and keeps its GameObject, this stub casts
        /// the argument to GameObject, so passing a component throws an InvalidCastException.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        internal List<Component> components = new List<Component>();
        internal bool persistent;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Messages wait for the scene's build or for Instantiate to finish.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, which runs Awake and OnEnable inside AddComponent when the object is
            // active, this stub only creates the component and adds it to the list.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            // OnDisable goes out while the object is still active, Awake and OnEnable once it is.
            if (!value)
            {
                Engine.Notify(this, false);
            }
            activeSelf = value;
            if (value)
            {
                Engine.Notify(this, true);
            }
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        internal void Send(string message, object arg = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.destroyed && b.enabled && activeInHierarchy)
                {
                    b.Send(message, arg);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// MemberwiseClone copies every field, including private and non-serialized ones, and the
        /// clone shares any list or array with the original. Unity's Instantiate copies only
        /// serialized fields and gives the clone its own copies of serialized lists.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
                    {
                        m.Send(value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Calls a message by name, private ones too; like the engine, it logs a script's exception and goes on.
        /// </summary>
        internal void Send(string message, object arg = null)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
            }
            catch (System.Exception e)
            {
                System.Console.Error.WriteLine(e);
            }
        }

        /// <summary>
        /// Runs once: a negative rate doesn't repeat.
        /// </summary>
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.timers.Add(new Engine.Timer { target = this, name = methodName, due = Engine.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.target == this && t.name == methodName);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// Unlike Unity, a parent's rotation does not turn its children here. World position is the
        /// plain sum of local positions up the parent chain, and rotation is a world value stored
        /// on each Transform with no local counterpart.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        /// <summary>
        /// Keeps the world position, as the engine does by default.
        /// </summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }
    }
}
