// Stand-in for UnityEngine.WaitForSeconds: a coroutine yield that waits frame time.
namespace UnityEngine
{
    /// <summary>Yielded by a coroutine to wait that many seconds of frame time.</summary>
    public class WaitForSeconds
    {
        /// <summary>Seconds to wait.</summary>
        public float seconds;

        /// <summary>Waits the given seconds.</summary>
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
