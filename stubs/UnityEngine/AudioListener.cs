// Stand-in for UnityEngine.AudioListener: the scene's ears; nothing to do here.
namespace UnityEngine
{
    /// <summary>Hears the AudioSources (a marker here).</summary>
    public class AudioListener : Behaviour
    {
    }
}
