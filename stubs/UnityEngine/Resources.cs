// Stand-in for UnityEngine.Resources: loads prefabs, text and sounds from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>Loads assets by path under Resources/: .prefab (GameObject), .txt (TextAsset), .wav (AudioClip).</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        /// <summary>The asset at path as a T, or null.</summary>
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>The asset at path of that type, or null; each is read once and then kept.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string stem = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach ((string extension, Type type) in new[] { (".prefab", typeof(GameObject)), (".txt", typeof(TextAsset)), (".wav", typeof(AudioClip)) })
            {
                string file = stem + extension;
                if (!systemTypeInstance.IsAssignableFrom(type)) continue;
                if (s_cache.TryGetValue(file, out Object asset)) return asset;
                if (!File.Exists(file)) continue;
                if (extension == ".prefab") asset = PrefabReader.Read(file);
                else
                {
                    asset = extension == ".txt" ? new TextAsset(File.ReadAllText(file)) : AudioClip.ReadWav(file);
                    asset.name = Path.GetFileNameWithoutExtension(file);
                }
                s_cache[file] = asset;
                return asset;
            }
            return null;
        }
    }
}
