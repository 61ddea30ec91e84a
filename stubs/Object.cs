// Stand-in for the Unity engine (Unity itself can't run here): objects, components and behaviours,
// with only the members the project's scripts call. Engine.cs runs the frame loop that drives them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool m_Destroyed;
        public virtual string name { get; set; }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other && this == other; }
        public override int GetHashCode() { return base.GetHashCode(); }

        // A copy of the object with its children and components, put into the scene.
        public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Copy((GameObject)(Object)original, null); }
        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
        /// <summary>
        /// Unity only warns and does nothing for an object that is not a root, while this stub
        /// marks the whole root it belongs to.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.m_DontDestroy = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true, m_DontDestroy;
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.m_GameObject = this;
            m_Components.Add(transform);
            Engine.s_Objects.Add(this);
        }

        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy { get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only the flag changes, whereas Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { m_Active = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.m_GameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain Transform, as in Unity.
                t.TakeOver(transform);
                m_Components[0] = t;
                transform = t;
                return t;
            }
            m_Components.Add(c);
            Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T found) return found;
            return default(T);
        }
        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in m_Components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }
        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.m_Children)
                child.gameObject.Collect(found);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.s_Objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        internal Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so turning it off sends nothing, unlike Unity's property, which calls
        /// OnDisable and OnEnable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        /// <summary>
        /// Returns nothing, whereas Unity returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }
}
