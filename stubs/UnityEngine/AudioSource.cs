// Stand-in for UnityEngine.AudioSource: plays a clip silently, for clip.length of frame time unless looping.
namespace UnityEngine
{
    /// <summary>Plays an AudioClip (no sound: it only keeps time).</summary>
    public class AudioSource : Behaviour
    {
        private bool m_playing;
        private double m_start;

        /// <summary>The clip to play.</summary>
        public AudioClip clip { get; set; }

        /// <summary>Whether it starts again at the end.</summary>
        public bool loop { get; set; }

        /// <summary>Volume 0..1.</summary>
        public float volume { get; set; } = 1f;

        /// <summary>True from Play until Stop, or until clip.length of frame time has passed when not looping.</summary>
        public bool isPlaying
        {
            get { return m_playing && clip != null && (loop || EngineHost.s_time - m_start < clip.length - 1e-4); }
        }

        /// <summary>Starts the clip from its beginning.</summary>
        public void Play()
        {
            m_playing = true;
            m_start = EngineHost.s_time;
        }

        /// <summary>Stops it.</summary>
        public void Stop() { m_playing = false; }
    }
}
