// Stand-in for UnityEngine.Gizmos: editor drawing.
namespace UnityEngine
{
    /// <summary>Editor debug drawing.</summary>
    public static class Gizmos
    {
        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
