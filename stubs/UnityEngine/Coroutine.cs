// Stand-in for UnityEngine.Coroutine: a routine the frame loop advances.
using System.Collections;

namespace UnityEngine
{
    /// <summary>A running coroutine; yield it to wait for its end.</summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal object m_wait;
        internal double m_since;
        internal int m_frame;
        internal bool m_done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_routine = routine;
        }
    }
}
