// Stand-in for UnityEngine.Application: the app's language, data folder and identity.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>The running app.</summary>
    public static class Application
    {
        // A valid 1x1 transparent PNG.
        private static readonly byte[] m_blankPng =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
            0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x01, 0x08, 0x06, 0x00, 0x00, 0x00, 0x1F, 0x15, 0xC4,
            0x89, 0x00, 0x00, 0x00, 0x0A, 0x49, 0x44, 0x41, 0x54, 0x78, 0x9C, 0x63, 0x00, 0x01, 0x00, 0x00,
            0x05, 0x00, 0x01, 0x0D, 0x0A, 0x2D, 0xB4, 0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E, 0x44, 0xAE,
            0x42, 0x60, 0x82,
        };

        private static string m_persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");

        /// <summary>The device language; the host sets it.</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>The folder kept between runs, made on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(m_persistentDataPath);
                return m_persistentDataPath;
            }
            set { m_persistentDataPath = value; }
        }

        /// <summary>The package name.</summary>
        public static string identifier { get { return "com.example.cannons"; } }

        /// <summary>Writes a blank 1x1 PNG to persistentDataPath/filename: nothing is drawn.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), m_blankPng);
        }
    }
}
