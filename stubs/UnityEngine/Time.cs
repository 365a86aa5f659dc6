// Stand-in for UnityEngine.Time: the frame time, set by the host's frame loop.
namespace UnityEngine
{
    /// <summary>Frame timing.</summary>
    public static class Time
    {
        /// <summary>Seconds the current frame stands for.</summary>
        public static float deltaTime { get; set; }
    }
}
