// Stand-in for UnityEngine.AudioClip: a sound whose length comes from its WAV header.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>A sound asset.</summary>
    public class AudioClip : Object
    {
        private readonly float m_length;

        private AudioClip(float length) { m_length = length; }

        /// <summary>Seconds of sound.</summary>
        public float length { get { return m_length; } }

        /// <summary>A clip whose length is data bytes / (sample rate * channels * bits / 8) from a RIFF WAVE file.</summary>
        internal static AudioClip ReadWav(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            double bytesPerSecond = 0, dataBytes = 0;
            int size;
            for (int at = 12; at + 8 <= bytes.Length; at += 8 + size + (size & 1))
            {
                string id = Encoding.ASCII.GetString(bytes, at, 4);
                size = BitConverter.ToInt32(bytes, at + 4);
                if (id == "fmt ") bytesPerSecond = BitConverter.ToInt32(bytes, at + 12) * (double)BitConverter.ToInt16(bytes, at + 10) * BitConverter.ToInt16(bytes, at + 22) / 8;
                else if (id == "data") dataBytes = size;
            }
            return new AudioClip(bytesPerSecond > 0 ? (float)(dataBytes / bytesPerSecond) : 0f);
        }
    }
}
