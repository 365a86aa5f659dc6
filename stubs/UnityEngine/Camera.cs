// Stand-in for UnityEngine.Camera: an orthographic camera (nothing is drawn).
namespace UnityEngine
{
    /// <summary>A camera; only its orthographic size is kept.</summary>
    public class Camera : Behaviour
    {
        /// <summary>Half the view height in world units.</summary>
        public float orthographicSize { get; set; } = 5f;

        /// <summary>The first live camera on an active object, or null.</summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }
}
