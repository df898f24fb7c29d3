// Stand-in for the host side of Unity's Android player: the frame loop, scenes, the pointer, 2D
// triggers, and what the player would see, printed as lines. The start and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static float time;
        internal static Scene active;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> pressed = new List<GameObject>();
        static int pending = -1;
        static AsyncOperation loading;
        static bool building;

        /// <summary>
        /// Registers a scene in build order; build makes its objects as the scene file would.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        /// <summary>
        /// Forgets every object, scene and timer, as a new start of the player would.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            scenes.Clear();
            touching.Clear();
            pressed.Clear();
            pending = -1;
            time = 0;
            building = false;
            active = new Scene();
            Social.Active = null;
        }

        /// <summary>
        /// Takes an object made by the host out of the scene, so that it serves as a prefab.
        /// </summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (GameObject g in Tree(root))
            {
                objects.Remove(g);
            }
            return root;
        }

        /// <summary>
        /// Each frame runs FixedUpdate and one physics step exactly once, whereas Unity runs as
        /// many fixed steps as the elapsed time needs, which can be zero or several.
        /// </summary>
        public static void Frame()
        {
            foreach (MonoBehaviour b in Live())
            {
                Begin(b);
            }
            Send("FixedUpdate");
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.Step();
            }
            Triggers();
            Send("Update");
            time += Time.deltaTime;
            foreach (var call in invokes.Where(c => c.time <= time + Time.deltaTime / 2).ToList())
            {
                invokes.Remove(call);
                if (!call.owner.gameObject.destroyed)
                {
                    Call(call.owner, call.method);
                }
            }
            foreach (var r in routines.ToList())
            {
                if (r.owner.gameObject.destroyed || !r.routine.MoveNext())
                {
                    routines.Remove(r);
                }
            }
            EndFrame();
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// The finger touches the screen at Input.mousePosition.
        /// </summary>
        public static void Press()
        {
            Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Every enabled box under the point gets OnMouseDown; Unity sends it only to the
            // collider that its raycast hits first.
            pressed = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled && c.Overlaps(point, new Vector2())).Select(c => c.gameObject).ToList();
            foreach (GameObject g in pressed)
            {
                Tell(g, "OnMouseDown");
            }
        }

        /// <summary>
        /// Only OnMouseUp is sent to the pressed objects; unlike Unity, there is no OnMouseDrag
        /// while the finger is held and no OnMouseUpAsButton.
        /// </summary>
        public static void Release()
        {
            foreach (GameObject g in pressed.Where(g => !g.destroyed))
            {
                Tell(g, "OnMouseUp");
            }
            pressed.Clear();
        }

        /// <summary>
        /// Prints the screen: each active object that shows a sprite, an image, a text or a slider.
        /// </summary>
        public static void Look()
        {
            foreach (GameObject g in objects.Where(g => !g.destroyed && g.activeInHierarchy))
            {
                string seen = string.Join(", ", g.components.Select(c => c.Seen).Where(s => s != null));
                if (seen != "")
                {
                    Vector3 p = g.transform.position;
                    Print($"{g.name} ({p.x:0.##}, {p.y:0.##}) {seen}");
                }
            }
        }

        internal static void Print(string line)
        {
            if (!building)
            {
                Out.WriteLine(line);
            }
        }

        internal static AsyncOperation Load(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene couldn't be loaded: it is not in the build settings");
                return new AsyncOperation();
            }
            pending = index;
            return loading = new AsyncOperation();
        }

        internal static int IndexOf(string name)
        {
            return scenes.FindIndex(s => s.name == name);
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            return new[] { root }.Concat(root.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));
        }

        /// <summary>
        /// Awake for every component that an active object brings into being, once.
        /// </summary>
        internal static void Wake(GameObject root)
        {
            if (building)
            {
                return;
            }
            foreach (GameObject g in Tree(root).Where(g => g.activeInHierarchy))
            {
                foreach (Component c in g.components.Where(c => !c.awake).ToList())
                {
                    c.awake = true;
                    // Only Awake is called here; Unity follows it with OnEnable on enabled
                    // behaviours, which this method does not send.
                    Call(c, "Awake");
                }
            }
        }

        /// <summary>
        /// Instantiate: copies the hierarchy; references into it point at the copies.
        /// </summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, parent, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    // References are remapped in every instance field, private ones too; Unity's
                    // Instantiate copies and remaps only serialized fields.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to))
                        {
                            f.SetValue(c, to);
                        }
                    }
                }
            }
            Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { active = original.active };
            copy.transform.SetParent(parent);
            copy.transform.local = original.transform.local;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                Component d = c.Clone();
                d.awake = d.started = false;
                copy.components.Add(d);
                map[c] = d;
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static List<MonoBehaviour> Live()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        static void Begin(MonoBehaviour b)
        {
            if (!b.started)
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Live())
            {
                if (!b.gameObject.destroyed && b.gameObject.activeInHierarchy)
                {
                    Begin(b);
                    Call(b, message);
                }
            }
        }

        static void Triggers()
        {
            List<BoxCollider2D> colliders = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled).ToList();
            touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    bool now = a.Overlaps(b);
                    // Any pair in which at least one box has a body raises trigger messages; Unity
                    // also needs one of the two colliders to be marked isTrigger and otherwise
                    // sends collision messages.
                    if ((a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) || now == touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (now)
                    {
                        touching.Add((a, b));
                    }
                    else
                    {
                        touching.Remove((a, b));
                    }
                    string message = now ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                    Tell(a.gameObject, message, b);
                    Tell(b.gameObject, message, a);
                }
            }
        }

        static void Tell(GameObject g, string message, params object[] args)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                Call(b, message, args);
            }
        }

        /// <summary>
        /// Calls a message method found by name, private ones too. An exception is printed and the
        /// game goes on, as in the player.
        /// </summary>
        static void Call(Component c, string name, params object[] args)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Print("error: " + e.InnerException);
            }
        }

        /// <summary>
        /// Destroyed objects go; a pending scene load swaps the scenes, keeping DontDestroyOnLoad
        /// objects, then the new scene wakes and starts.
        /// </summary>
        static void EndFrame()
        {
            // Destroyed objects are dropped with no OnDisable or OnDestroy message, which Unity
            // sends before an object goes.
            foreach (GameObject g in objects.Where(g => g.destroyed))
            {
                g.transform.parent?.children.Remove(g.transform);
            }
            objects.RemoveAll(g => g.destroyed);
            if (pending < 0)
            {
                return;
            }
            int index = pending;
            pending = -1;
            objects.RemoveAll(g => !Root(g).kept && (g.destroyed = true));
            building = true;
            scenes[index].build();
            building = false;
            active = new Scene(scenes[index].name, index);
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
            {
                Wake(g);
            }
            loading.isDone = true;
            foreach (MonoBehaviour b in Live())
            {
                Begin(b);
            }
        }

        static GameObject Root(GameObject g)
        {
            return g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
        }
    }
}
