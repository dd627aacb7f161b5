// Stand-in for Unity: objects, components and scripts, as the game's scripts use them. Not Unity itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        public static void Destroy(Object o)
        {
            Engine.destroyed.Add(o);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // The copy keeps the original's name, where Unity adds (Clone); only a GameObject can
            // be passed, while Unity also takes a component and returns it on the copy.
            GameObject copy = ((GameObject)original).CopyTree(null, map);
            foreach (Object o in map.Values)
            {
                if (o is Component c) c.Remap(map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awake(copy);
            return copy;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            // Only the flag changes; unlike Unity, no OnEnable or OnDisable runs on the object's
            // scripts.
            active = value;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && Engine.Call(mb, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Engine.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject o in Engine.objects)
            {
                if (o.name == name && o.activeInHierarchy) return o;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries gives an empty array here, while Unity throws for a tag
            // that is not defined.
            return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.components.Clear();
            map[this] = copy;
            foreach (Component c in components)
            {
                Component cc = c.Copy();
                map[c] = cc;
                copy.components.Add(cc);
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(copy.transform);
            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyTree(copy.transform, map);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : class
        {
            return owner.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return owner.tag == tag;
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }

        // Points a copy's references into the copied tree at the copies, as Instantiate does.
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (System.Type t = GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(this, mapped);
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override Component Copy()
        {
            var c = (MonoBehaviour)base.Copy();
            c.awoken = false;
            c.started = false;
            return c;
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, at = Engine.time + time });
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        private Quaternion rot = Quaternion.identity;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return parentTransform; } }

        /// <summary>
        /// Local and world values are one here, so a child neither moves nor turns with its parent,
        /// unlike Unity.
        /// </summary>
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Quaternion rotation { get { return rot; } set { rot = value.normalized; } }
        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

        // The host's way of building a tree of objects.
        public void SetParent(Transform newParent)
        {
            // The old parent keeps this transform among its children and a null parent throws,
            // where Unity removes it from the old parent and makes it a root.
            parentTransform = newParent;
            newParent.children.Add(this);
        }

        public Transform FindChild(string name)
        {
            // Only direct children with exactly this name are found; Unity's lookup also follows
            // paths such as a/b.
            return children.Find(c => c.name == name);
        }
    }
}
