// Stand-in for UnityEngine.Collision: what OnCollisionEnter receives; the host makes one.
namespace UnityEngine
{
    /// <summary>A contact with another object.</summary>
    public class Collision
    {
        private readonly GameObject m_gameObject;

        /// <summary>A collision with other.</summary>
        public Collision(GameObject other) { m_gameObject = other; }

        /// <summary>The object hit.</summary>
        public GameObject gameObject { get { return m_gameObject; } }
    }
}
