// Stand-in for UnityEngine.Rect: an axis-aligned rectangle.
namespace UnityEngine
{
    /// <summary>A rectangle: corner (x, y), width and height.</summary>
    public struct Rect
    {
        /// <summary>Left.</summary>
        public float x;
        /// <summary>Bottom.</summary>
        public float y;
        /// <summary>Width.</summary>
        public float width;
        /// <summary>Height.</summary>
        public float height;

        /// <summary>Makes the rectangle.</summary>
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
