// Stand-in for UnityEngine.Mathf: float helpers.
namespace UnityEngine
{
    /// <summary>Float helpers.</summary>
    public static class Mathf
    {
        /// <summary>From a to b by t, t clamped to 0..1.</summary>
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        /// <summary>value clamped to 0..1.</summary>
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
    }
}
