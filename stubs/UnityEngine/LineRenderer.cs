// Stand-in for UnityEngine.LineRenderer: a renderer of a line (nothing is drawn).
namespace UnityEngine
{
    /// <summary>Draws a line.</summary>
    public class LineRenderer : Renderer
    {
    }
}
