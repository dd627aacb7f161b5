// Stand-in for Unity: a tiny frame loop, scene loading, input, contacts and the log. Not Unity itself.
// Engine holds the few members a host needs to do Unity's part: register scenes, run frames, press keys, report contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double at;
        }

        internal class Contact
        {
            public GameObject a, b;
            public bool trigger, begun, ended;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Contact> contacts = new List<Contact>();
        internal static readonly List<(Collider2D, Collider2D)> ignored = new List<(Collider2D, Collider2D)>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static double time;
        internal static string activeScene = "";
        internal static string pendingScene;

        // Exceptions logged so far.
        public static int Errors;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void Register(string scene, Action build)
        {
            scenes[scene] = build;
        }

        // Takes an object out of play and keeps it only as a template for Instantiate.
        public static void Prefab(GameObject template)
        {
            objects.Remove(template);
            foreach (Transform child in template.transform.children) Prefab(child.gameObject);
        }

        public static void Load(string scene)
        {
            if (!scenes.TryGetValue(scene, out Action build))
            {
                LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            ignored.Clear();
            activeScene = scene;
            Console.WriteLine("scene " + scene);
            build();
            foreach (GameObject o in objects.ToArray()) Awake(o);
            // Every script gets level 0 here whatever scene was loaded; Unity passes the loaded
            // scene's build index.
            foreach (MonoBehaviour mb in Scripts()) Call(mb, "OnLevelWasLoaded", 0);
            StartAll();
        }

        // Every script not yet started starts, before any Update runs.
        private static void StartAll()
        {
            foreach (MonoBehaviour mb in Scripts().Where(s => !s.started).ToArray())
            {
                mb.started = true;
                Call(mb, "Start", null);
            }
        }

        public static void Press(KeyCode key)
        {
            if (Input.held.Add(key)) Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key)) Input.up.Add(key);
        }

        // A trigger contact between a and b begins (or ends, with begin false); it lasts until it ends.
        public static void Trigger(GameObject a, GameObject b, bool begin)
        {
            if (begin) contacts.Add(new Contact { a = a, b = b, trigger = true });
            else contacts.FindAll(c => c.trigger && (c.a == a && c.b == b || c.a == b && c.b == a)).ForEach(c => c.ended = true);
        }

        // a and b collide.
        public static void Collide(GameObject a, GameObject b)
        {
            contacts.Add(new Contact { a = a, b = b });
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            StartAll();
            foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null).ToArray())
            {
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            }
            Touch();
            foreach (MonoBehaviour mb in Scripts().Where(s => s.started).ToArray()) Call(mb, "Update", null);
            foreach (Routine r in routines.ToArray())
            {
                if (r.at > time + 1e-6) continue;
                if (!r.owner.gameObject || !objects.Contains(r.owner.gameObject)) { routines.Remove(r); continue; }
                routines.Remove(r);
                if (r.steps != null) Resume(r);
                else Call(r.owner, r.method, null);
            }
            foreach (Object o in destroyed.ToArray())
            {
                if (o is GameObject go) Remove(go);
                else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }
            destroyed.Clear();
            Input.down.Clear();
            Input.up.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        private static void Touch()
        {
            foreach (Contact c in contacts.ToArray())
            {
                if (!c.a.activeInHierarchy || !c.b.activeInHierarchy) { contacts.Remove(c); continue; }
                Collider2D ca = c.a.GetComponent<Collider2D>(), cb = c.b.GetComponent<Collider2D>();
                if (!c.trigger)
                {
                    // A collision sends OnCollisionEnter2D once and is then dropped.
                    // OnCollisionStay2D and OnCollisionExit2D, which Unity also sends, never come.
                    contacts.Remove(c);
                    if (ignored.Contains((ca, cb)) || ignored.Contains((cb, ca))) continue;
                    Send(c.a, "OnCollisionEnter2D", new Collision2D { gameObject = c.b });
                    Send(c.b, "OnCollisionEnter2D", new Collision2D { gameObject = c.a });
                    continue;
                }
                string message = !c.begun ? "OnTriggerEnter2D" : c.ended ? "OnTriggerExit2D" : "OnTriggerStay2D";
                c.begun = true;
                if (c.ended) contacts.Remove(c);
                Send(c.a, message, cb);
                Send(c.b, message, ca);
            }
        }

        private static void Send(GameObject o, string message, object value)
        {
            foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToArray())
            {
                // Disabled scripts get no message here; Unity also sends trigger and collision
                // messages to disabled scripts.
                if (mb.enabled) Call(mb, message, value);
            }
        }

        private static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            foreach (Transform child in o.transform.children) Remove(child.gameObject);
        }

        internal static void Awake(GameObject o)
        {
            if (!o.activeInHierarchy) return;
            foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
            }
            foreach (Transform child in o.transform.children.ToArray()) Awake(child.gameObject);
        }

        private static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled).ToArray();
        }

        internal static void Resume(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                LogException(e);
                return;
            }
            // Any yield other than WaitForSeconds resumes on the next frame. Yielding a nested
            // coroutine therefore does not wait for it to finish, as it would in Unity.
            r.at = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m != null) return m;
            }
            return null;
        }

        // Calls a message on a script, with or without its parameter; false when the script has none.
        internal static bool Call(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                object arg = ps.Length == 0 ? null : value is IConvertible && ps[0].ParameterType != typeof(object) ? Convert.ChangeType(value, ps[0].ParameterType) : value;
                m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        public static void LogException(Exception e)
        {
            Errors++;
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }

        internal static void LogError(string message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds; Unity's deltaTime varies with the frame rate.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Screen
    {
        public static int height = 600;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode { A, D, E, F, J, K, L, S, W, Space, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetKeyDown(string key)
        {
            // An unknown key name gives false here; Unity throws an ArgumentException.
            return Enum.TryParse(key, true, out KeyCode code) && GetKeyDown(code);
        }

        public static float GetAxis(string axis)
        {
            // Axes jump straight to -1, 0 or 1 with no smoothing, where Unity eases the keyboard
            // axes in and out. Unity also throws on an axis name it doesn't know, where this
            // returns 0.
            if (axis == "Horizontal") return Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow);
            if (axis == "Vertical") return Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow);
            return 0;
        }

        private static float Axis(KeyCode plus, KeyCode plus2, KeyCode minus, KeyCode minus2)
        {
            return (GetKey(plus) || GetKey(plus2) ? 1 : 0) - (GetKey(minus) || GetKey(minus2) ? 1 : 0);
        }
    }

    public static class Physics2D
    {
        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
            Engine.ignored.Add((a, b));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
