// Stand-in for UnityEngine.Random: random numbers.
namespace UnityEngine
{
    /// <summary>Random numbers.</summary>
    public static class Random
    {
        private static readonly System.Random m_random = new System.Random();

        /// <summary>An int in min..max-1 (max left out); min when the range is empty.</summary>
        public static int Range(int min, int max) { return max <= min ? min : m_random.Next(min, max); }

        /// <summary>A float in min..max.</summary>
        public static float Range(float min, float max) { return min + (max - min) * (float)m_random.NextDouble(); }
    }
}
