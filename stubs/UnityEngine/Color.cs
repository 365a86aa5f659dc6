// Stand-in for UnityEngine.Color: an RGBA colour, components 0..1.
using System.Globalization;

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

        /// <summary>Makes (r, g, b, 1).</summary>
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        /// <summary>From a to b by t, t clamped to 0..1.</summary>
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        /// <summary>Nearly equal, as Unity compares: squared distance below 1e-10.</summary>
        public static bool operator ==(Color p, Color q)
        {
            float dr = p.r - q.r, dg = p.g - q.g, db = p.b - q.b, da = p.a - q.a;
            return dr * dr + dg * dg + db * db + da * da < 1e-10f;
        }

        /// <summary>Not nearly equal.</summary>
        public static bool operator !=(Color p, Color q) { return !(p == q); }

        /// <summary>Exact equality of the components.</summary>
        public override bool Equals(object other)
        {
            return other is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a);
        }

        /// <summary>Hash of the components.</summary>
        public override int GetHashCode() { return System.HashCode.Combine(r, g, b, a); }

        /// <summary>"RGBA(r, g, b, a)", three decimals.</summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }
}
