// Stand-in for UnityEngine.TrailRenderer: a renderer of a moving object's trail (nothing is drawn).
namespace UnityEngine
{
    /// <summary>Draws a trail behind a moving object.</summary>
    public class TrailRenderer : Renderer
    {
    }
}
