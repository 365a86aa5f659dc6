// Stand-in for UnityEngine.Component: a part attached to a GameObject.
namespace UnityEngine
{
    /// <summary>A part of a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken;
        internal bool m_started;

        /// <summary>The object this is attached to.</summary>
        public GameObject gameObject { get { return m_gameObject; } }

        /// <summary>The object's Transform.</summary>
        public Transform transform { get { return m_gameObject.transform; } }

        /// <summary>The object's name.</summary>
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        /// <summary>The object's first T, or null.</summary>
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        /// <summary>The object's first component whose type has that simple name, or null.</summary>
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }

        /// <summary>The first T on the object or a descendant.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }

        /// <summary>Every T on the object and its descendants.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
    }
}
