// Stand-in for UnityEngine.Color: an RGBA colour, components 0..1.
namespace UnityEngine
{
    /// <summary>An RGBA colour.</summary>
    public struct Color
    {
        /// <summary>Red.</summary>
        public float r;
        /// <summary>Green.</summary>
        public float g;
        /// <summary>Blue.</summary>
        public float b;
        /// <summary>Alpha.</summary>
        public float a;

        /// <summary>Makes (r, g, b, a).</summary>
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>From a to b by t, t clamped to 0..1.</summary>
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }
}
