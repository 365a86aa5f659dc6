// Stand-in for UnityEngine.Mathf: float helpers.
using System;

namespace UnityEngine
{
    /// <summary>Float helpers.</summary>
    public static class Mathf
    {
        /// <summary>From a to b by t, t clamped to 0..1.</summary>
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        /// <summary>Absolute value.</summary>
        public static float Abs(float f) { return Math.Abs(f); }

        /// <summary>value clamped to 0..1.</summary>
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }

        /// <summary>Equal within a tiny relative tolerance.</summary>
        public static bool Approximately(float a, float b)
        {
            return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8f);
        }
    }
}
