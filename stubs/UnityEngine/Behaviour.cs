// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    /// <summary>A component with an enabled flag; disabled ones get no Start/Update.</summary>
    public class Behaviour : Component
    {
        private bool m_enabled = true;

        /// <summary>Whether the frame loop runs it.</summary>
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
    }
}
