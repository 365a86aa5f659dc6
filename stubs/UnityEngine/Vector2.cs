// Stand-in for UnityEngine.Vector2: a 2D point or offset.
namespace UnityEngine
{
    /// <summary>A 2D vector.</summary>
    public struct Vector2
    {
        /// <summary>X component.</summary>
        public float x;
        /// <summary>Y component.</summary>
        public float y;

        /// <summary>Makes (x, y).</summary>
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>(0, 0).</summary>
        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
    }
}
