using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Gives each test a new world: an empty engine, empty saved data, fresh singletons, and the
/// scene started as the example starts it.
/// </summary>
public static class GameWorld
{
    static string m_dataPath;

    /// <summary>
    /// Starts the game anew on a device in that language; saved is run on the empty saved data
    /// before the start, as if an earlier launch had left it.
    /// </summary>
    public static void New(SystemLanguage language = SystemLanguage.English, Action saved = null)
    {
        EngineHost.Reset();
        if (m_dataPath != null && Directory.Exists(m_dataPath)) Directory.Delete(m_dataPath, true);
        m_dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_dataPath);
        Application.persistentDataPath = m_dataPath;
        // The game keeps its modules in singletons, which would otherwise outlive the world.
        foreach (Type type in typeof(GameMain).Assembly.GetTypes())
        {
            Type baseType = type.BaseType;
            if (baseType == null || !baseType.IsGenericType || baseType.GetGenericTypeDefinition() != typeof(Singleton<>)
                || baseType.GetGenericArguments()[0] != type) continue;
            baseType.GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        if (saved != null) saved();
        Host.CreateScene(language);
    }

    /// <summary>The registered data module of that name.</summary>
    public static T Data<T>(string name) where T : class
    {
        return DataModuleManager.GetSingleton().GetDataModule<T>(name);
    }
}
