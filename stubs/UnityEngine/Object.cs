// Stand-in for the Unity engine's object model: objects, game objects, components and transforms,
// with activation and the Awake/OnEnable/OnDisable messages sent as the engine sends them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> s_destroyQueue = new List<Object>();
        internal bool m_destroyed;
        string m_name;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj)
        {
            if (obj) s_destroyQueue.Add(obj);
        }

        // Runs at the end of a frame.
        internal static void DestroyQueued()
        {
            while (s_destroyQueue.Count > 0)
            {
                Object obj = s_destroyQueue[0];
                s_destroyQueue.RemoveAt(0);
                if (obj) obj.DestroyNow();
            }
        }

        /// <summary>
        /// Destroying a component only marks it: it stays in its object's component list,
        /// GetComponent can still return it, and it gets no OnDisable or OnDestroy. Unity removes
        /// it and sends both messages.
        /// </summary>
        internal virtual void DestroyNow() { m_destroyed = true; }

        // Copies a game object with its children and components; references that pointed inside
        // the original point at the copy.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = original.CloneTree(map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component) Serialization.Copy(pair.Key, pair.Value, map);
            }
            copy.transform.SetParent(parent);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.s_objects.ToArray())
            {
                T found = go.activeInHierarchy ? go.m_components.OfType<T>().FirstOrDefault(c => !(c is Behaviour b) || b.enabled) : null;
                if (found != null) return found;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        bool m_activeSelf = true;

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Type transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            transform = (Transform)Activator.CreateInstance(transformType);
            Attach(transform);
            s_objects.Add(this);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
        }

        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy { get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            m_activeSelf = value;
            Refresh();
        }

        // Sends Awake (first time only), OnEnable and OnDisable to each behaviour here and below
        // whose activity in the hierarchy has changed.
        internal void Refresh()
        {
            foreach (MonoBehaviour b in m_components.OfType<MonoBehaviour>().ToArray())
            {
                if (b.m_destroyed) continue;
                if (activeInHierarchy && !b.m_awake)
                {
                    b.m_awake = true;
                    Messages.Send(b, "Awake");
                }
                // OnEnable is sent even when the behaviour's enabled field is false, unlike Unity,
                // which sends OnEnable only to enabled behaviours (Awake is sent either way in
                // both).
                if (activeInHierarchy && !b.m_running)
                {
                    b.m_running = true;
                    Messages.Send(b, "OnEnable");
                }
                else if (!activeInHierarchy && b.m_running)
                {
                    b.m_running = false;
                    Messages.Send(b, "OnDisable");
                }
            }
            foreach (Transform child in transform.m_children.ToArray())
            {
                child.gameObject.Refresh();
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            Serialization.Fill(component);
            Attach(component);
            Refresh();
            return component;
        }

        void Attach(Component component)
        {
            component.m_gameObject = this;
            m_components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_components)
            {
                if (component is T found) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in m_components.OfType<MonoBehaviour>().ToArray())
            {
                Messages.Send(b, methodName, value);
            }
        }

        /// <summary>
        /// A name containing '/' is matched as a whole here; Unity's GameObject.Find reads it as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return s_objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        /// <summary>
        /// A tag that no object has gives null here, as does a tag that is not defined, whereas
        /// Unity throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return s_objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, whereas Unity names the root of an instantiated
            // copy with "(Clone)" appended.
            GameObject copy = new GameObject(name, transform.GetType()) { tag = tag, layer = layer, m_activeSelf = m_activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in m_components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.m_children)
            {
                Transform childCopy = child.gameObject.CloneTree(map).transform;
                childCopy.m_parent = copy.transform;
                copy.transform.m_children.Add(childCopy);
            }
            return copy;
        }

        /// <summary>
        /// The object's behaviours get OnDisable through Refresh but never OnDestroy, which Unity
        /// sends on destruction.
        /// </summary>
        internal override void DestroyNow()
        {
            m_activeSelf = false;
            Refresh();
            transform.SetParent(null);
            MarkDestroyed();
        }

        internal void MarkDestroyed()
        {
            m_destroyed = true;
            s_objects.Remove(this);
            foreach (Component component in m_components) component.m_destroyed = true;
            foreach (Transform child in transform.m_children) child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        // This object's components and those of its active children.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = m_gameObject.m_components.OfType<T>().ToList();
            foreach (Transform child in transform.m_children.Where(c => c.gameObject.activeSelf))
            {
                found.AddRange(child.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }
    }

    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return m_parent; } }
        public int childCount { get { return m_children.Count; } }

        public Vector3 position
        {
            // World position here is only the sum of local positions up the chain, so a parent's
            // rotation and scale are ignored; Unity applies both.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public void SetParent(Transform parent)
        {
            if (m_parent != null) m_parent.m_children.Remove(this);
            // localPosition is left as it was, so the world position moves with the new parent;
            // Unity's SetParent(parent) keeps the world position.
            m_parent = parent;
            if (parent != null) parent.m_children.Add(this);
            gameObject.Refresh();
        }

        public Transform GetChild(int index) { return m_children[index]; }
        /// <summary>
        /// Only direct children are searched, by their whole name; Unity's Transform.Find also
        /// accepts a path with '/'.
        /// </summary>
        public Transform Find(string name) { return m_children.FirstOrDefault(c => c.name == name); }

        public void SetAsFirstSibling()
        {
            if (m_parent == null) return;
            m_parent.m_children.Remove(this);
            m_parent.m_children.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            if (m_parent == null) return;
            m_parent.m_children.Remove(this);
            m_parent.m_children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Serialization.Fill(instance);
            return instance;
        }
    }
}
