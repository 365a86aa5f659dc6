// Stand-in for UnityEngine.GameObject: a named object in the world with a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An object of the scene: a Transform, components, an active flag.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active = true;
        internal bool m_inWorld;
        private readonly Transform m_transform;

        /// <summary>A new live object with that name.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inWorld)
        {
            this.name = name;
            m_transform = (Transform)Add(typeof(Transform), false);
            if (inWorld) EngineHost.Join(this);
        }

        /// <summary>The object's Transform.</summary>
        public Transform transform { get { return m_transform; } }

        /// <summary>The object's own active flag.</summary>
        public bool activeSelf { get { return m_active; } }

        /// <summary>Active, and every parent active too.</summary>
        public bool activeInHierarchy
        {
            get { return m_active && (ReferenceEquals(m_transform.m_parent, null) || m_transform.m_parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Activates (running pending Awakes) or deactivates (stopping coroutines) the object.</summary>
        public void SetActive(bool value)
        {
            m_active = value;
            if (value) EngineHost.Wake(this);
            else EngineHost.DropInactiveCoroutines();
        }

        /// <summary>Adds a T; Awake runs at once if the object is active.</summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds a component of that type; Awake runs at once if the object is active.</summary>
        public Component AddComponent(Type componentType) { return Add(componentType, true); }

        internal Component Add(Type type, bool wake)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (wake && m_inWorld && activeInHierarchy)
            {
                c.m_awoken = true;
                EngineHost.Send(c, "Awake", null);
            }
            return c;
        }

        /// <summary>The first live component that is a T, or null.</summary>
        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T found && !c.m_destroyed) return found;
            }
            return default(T);
        }

        /// <summary>The first live component of that type, or null.</summary>
        public Component GetComponent(Type type)
        {
            return m_components.Find(c => type.IsInstanceOfType(c) && !c.m_destroyed);
        }

        /// <summary>The first live component whose type has that simple name, or null.</summary>
        public Component GetComponent(string type)
        {
            return m_components.Find(c => c.GetType().Name == type && !c.m_destroyed);
        }

        /// <summary>The first T on this object or a descendant (active ones unless includeInactive).</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        /// <summary>Every T on this object and its descendants (active ones unless includeInactive).</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive, false);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive, bool first)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_components)
            {
                if (c is T t && !c.m_destroyed)
                {
                    found.Add(t);
                    if (first) return;
                }
            }
            foreach (Transform child in m_transform.m_children)
            {
                child.gameObject.Collect(found, includeInactive, first);
                if (first && found.Count > 0) return;
            }
        }

        /// <summary>Calls the method of that name (0 or 1 parameter) on each component, if the object is active.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in m_components.ToArray())
            {
                if (!c.m_destroyed) EngineHost.Send(c, methodName, value);
            }
        }
    }
}
