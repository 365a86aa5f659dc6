// Stand-in for UnityEngine.Transform: position, rotation and scale in a parent chain.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Place of an object, relative to its parent; enumerates its children.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        /// <summary>Position relative to the parent.</summary>
        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }

        /// <summary>Rotation relative to the parent.</summary>
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }

        /// <summary>Scale relative to the parent.</summary>
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        /// <summary>World position.</summary>
        public Vector3 position
        {
            get { return IsRoot ? m_localPosition : m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.LossyScale, m_localPosition); }
            set { m_localPosition = IsRoot ? value : Unscale(Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position), m_parent.LossyScale); }
        }

        /// <summary>World rotation.</summary>
        public Quaternion rotation
        {
            get { return IsRoot ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = IsRoot ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        /// <summary>The parent; setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                for (Transform t = value; !ReferenceEquals(t, null); t = t.m_parent)
                {
                    if (ReferenceEquals(t, this)) return;
                }
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
                if (gameObject.m_inWorld)
                {
                    EngineHost.Wake(gameObject);
                    EngineHost.DropInactiveCoroutines();
                }
            }
        }

        /// <summary>Moves by (x, y, z) in world space.</summary>
        public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

        /// <summary>The children (a copy, so that the loop may reparent them).</summary>
        public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

        private bool IsRoot { get { return ReferenceEquals(m_parent, null); } }

        private Vector3 LossyScale { get { return IsRoot ? m_localScale : Vector3.Scale(m_parent.LossyScale, m_localScale); } }

        private static Vector3 Unscale(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
        }

        /// <summary>Sets the parent keeping the local values.</summary>
        internal void Attach(Transform newParent)
        {
            if (!IsRoot) m_parent.m_children.Remove(this);
            m_parent = newParent;
            if (!IsRoot) m_parent.m_children.Add(this);
        }
    }
}
