// Stand-in for UnityEngine.MonoBehaviour: the base of scripts, which run coroutines.
using System.Collections;

namespace UnityEngine
{
    /// <summary>The base of game scripts.</summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs routine at once up to its first yield, then on in the frames' coroutine phase.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            EngineHost.s_coroutines.Add(coroutine);
            EngineHost.Advance(coroutine);
            return coroutine;
        }

        /// <summary>Stops that coroutine.</summary>
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.m_done = true;
        }

        /// <summary>Stops every coroutine of this behaviour.</summary>
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineHost.s_coroutines)
            {
                if (c.m_owner == this) c.m_done = true;
            }
        }
    }
}
