// Stand-in for UnityEngine.WWW: the download type, named by delegates only.
namespace UnityEngine
{
    /// <summary>A web download (the type alone).</summary>
    public class WWW
    {
    }
}
