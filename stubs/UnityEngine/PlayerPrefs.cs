// Stand-in for UnityEngine.PlayerPrefs: saved settings, kept in persistentDataPath/PlayerPrefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>Key-value settings that outlive the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        private static string m_loadedPath;

        /// <summary>The int under key, or defaultValue.</summary>
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }

        /// <summary>The float under key, or defaultValue.</summary>
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }

        /// <summary>The string under key, or defaultValue.</summary>
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

        /// <summary>Stores an int.</summary>
        public static void SetInt(string key, int value) { Set(key, value); }

        /// <summary>Stores a float.</summary>
        public static void SetFloat(string key, float value) { Set(key, value); }

        /// <summary>Stores a string.</summary>
        public static void SetString(string key, string value) { Set(key, value); }

        /// <summary>Whether key holds a value.</summary>
        public static bool HasKey(string key)
        {
            Load();
            return m_values.ContainsKey(key);
        }

        /// <summary>Writes the file: one key a line, "type TAB key TAB value", key and value escaped.</summary>
        public static void Save()
        {
            Load();
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(value));
            }
            File.WriteAllLines(FilePath(), lines);
        }

        private static T Get<T>(string key, T defaultValue)
        {
            Load();
            object value;
            return m_values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        private static void Set(string key, object value)
        {
            Load();
            m_values[key] = value;
            Save();
        }

        private static string FilePath() { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }

        // Reads the file when the data folder is not the one last read, so a new folder brings its own prefs.
        private static void Load()
        {
            string folder = Application.persistentDataPath;
            if (folder == m_loadedPath)
            {
                return;
            }
            m_loadedPath = folder;
            m_values.Clear();
            string path = FilePath();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string value = Uri.UnescapeDataString(parts[2]);
                m_values[Uri.UnescapeDataString(parts[1])] =
                    parts[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) :
                    parts[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) :
                    (object)value;
            }
        }
    }
}
