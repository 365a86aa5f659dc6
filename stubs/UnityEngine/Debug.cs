// Stand-in for UnityEngine.Debug: the console log, written to stderr.
using System;

namespace UnityEngine
{
    /// <summary>Log messages.</summary>
    public static class Debug
    {
        /// <summary>Logs a message.</summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }

        /// <summary>Logs an error.</summary>
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }
}
