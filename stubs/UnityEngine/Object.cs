// Stand-in for UnityEngine.Object: the base of engine objects; a destroyed one equals null; Instantiate, Destroy and DestroyImmediate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of everything the engine owns; compares equal to null once destroyed.</summary>
    public class Object
    {
        private string m_name;
        internal bool m_destroyed;

        /// <summary>The object's name.</summary>
        public virtual string name { get { return m_name; } set { m_name = value; } }

        /// <summary>True when o is neither null nor destroyed.</summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }

        /// <summary>Same object, or both null/destroyed.</summary>
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, null)) return !b;
            if (ReferenceEquals(b, null)) return !a;
            return ReferenceEquals(a, b);
        }

        /// <summary>Not ==.</summary>
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Reference equality.</summary>
        public override bool Equals(object other) { return base.Equals(other); }

        /// <summary>Reference hash.</summary>
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>A live copy of a GameObject's tree, or of a component's object (returning the copied component).</summary>
        public static T Instantiate<T>(T original) where T : Object { return (T)Copy(original, false, default(Vector3), default(Quaternion)); }

        /// <summary>A live copy of original placed at position and rotation.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Copy(original, true, position, rotation); }

        /// <summary>Destroys obj (a GameObject with its children, or one component) at the end of the frame.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys obj at the end of the frame in which t seconds of frame time have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj) EngineHost.s_pending.Add((obj, EngineHost.s_time + t));
        }

        /// <summary>Destroys obj now.</summary>
        public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

        /// <summary>Nothing to do: there is one scene.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>The first live component of T on an active object, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineHost.s_objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                {
                    if (c is T found && !c.m_destroyed) return found;
                }
            }
            return null;
        }

        private static Object Copy(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("Instantiate copies GameObjects and Components only");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyObject(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            if (placed)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            EngineHost.Join(root);
            EngineHost.Wake(root);
            return (Object)map[original];
        }

        private static GameObject CopyObject(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.m_active = source.m_active;
            Transform from = source.transform, to = copy.transform;
            to.m_localPosition = from.m_localPosition;
            to.m_localRotation = from.m_localRotation;
            to.m_localScale = from.m_localScale;
            to.Attach(parent);
            map[source] = copy;
            map[from] = to;
            foreach (Component c in source.m_components)
            {
                if (!(c is Transform) && !c.m_destroyed) map[c] = copy.Add(c.GetType(), false);
            }
            foreach (Transform child in from.m_children)
            {
                if (!child.m_destroyed) CopyObject(child.gameObject, to, map);
            }
            return copy;
        }

        // Fields of Component and Object are the engine's bookkeeping; Behaviour's enabled is copied.
        private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    // A dictionary is runtime state, not a setting: the copy keeps its own fresh one.
                    if (value is IDictionary && f.GetValue(to) != null) continue;
                    f.SetValue(to, Remap(value, map));
                }
            }
            if (to is Renderer renderer) renderer.CloneMaterials();
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out object copy) ? copy : o;
            if (value is Array array)
            {
                var result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
                return result;
            }
            Type type = value?.GetType();
            if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var result = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) result.Add(Remap(item, map));
                return result;
            }
            return value;
        }
    }
}
