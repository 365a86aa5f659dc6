// Stand-in for UnityEngine.Vector3: a 3D point, offset or scale.
namespace UnityEngine
{
    /// <summary>A 3D vector.</summary>
    public struct Vector3
    {
        /// <summary>X component.</summary>
        public float x;
        /// <summary>Y component.</summary>
        public float y;
        /// <summary>Z component.</summary>
        public float z;

        /// <summary>Makes (x, y, z).</summary>
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>(0, 0, 0).</summary>
        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        /// <summary>(1, 1, 1).</summary>
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        /// <summary>Length.</summary>
        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

        /// <summary>Componentwise sum.</summary>
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        /// <summary>Componentwise difference.</summary>
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>Scaled by f.</summary>
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

        /// <summary>Nearly equal, as Unity compares: squared distance below 1e-10.</summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        /// <summary>Not nearly equal.</summary>
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        /// <summary>Exact equality of the components.</summary>
        public override bool Equals(object other)
        {
            return other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
        }

        /// <summary>Hash of the components.</summary>
        public override int GetHashCode() { return System.HashCode.Combine(x, y, z); }

        /// <summary>From a to b by t, t clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

        /// <summary>Distance between a and b.</summary>
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        /// <summary>Componentwise product.</summary>
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    }
}
