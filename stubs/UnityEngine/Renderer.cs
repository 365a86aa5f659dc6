// Stand-in for UnityEngine.Renderer: draws nothing; keeps its materials and enabled flag.
using System;

namespace UnityEngine
{
    /// <summary>A component that would draw the object with its materials.</summary>
    public class Renderer : Component
    {
        private Material[] m_materials = { new Material("Default-Material") };

        /// <summary>Whether it draws.</summary>
        public bool enabled { get; set; } = true;

        /// <summary>The first material.</summary>
        public Material material
        {
            get { return m_materials.Length > 0 ? m_materials[0] : null; }
            set
            {
                if (m_materials.Length == 0) m_materials = new Material[1];
                m_materials[0] = value;
            }
        }

        /// <summary>All materials.</summary>
        public Material[] materials { get { return m_materials; } set { m_materials = value; } }

        /// <summary>Gives this renderer its own copies of its materials (after Instantiate).</summary>
        internal void CloneMaterials()
        {
            m_materials = Array.ConvertAll(m_materials, m => m == null ? null : m.Clone());
        }
    }
}
