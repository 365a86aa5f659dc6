// Stand-in for UnityEngine.ParticleSystem: emits nothing; plays for 1 s of frame time.
namespace UnityEngine
{
    /// <summary>A particle effect; only whether it plays is kept.</summary>
    public class ParticleSystem : Component
    {
        private const double m_duration = 1.0;
        private bool m_playing;
        private double m_start;

        /// <summary>True for duration (1 s) of frame time after Play.</summary>
        public bool isPlaying { get { return m_playing && EngineHost.s_time - m_start < m_duration - 1e-4; } }

        /// <summary>Plays from the start.</summary>
        public void Play()
        {
            m_playing = true;
            m_start = EngineHost.s_time;
        }

        // Play on awake, Unity's default: effects made by Instantiate play at once.
        private void Awake() { Play(); }
    }
}
