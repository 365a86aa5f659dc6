// Stand-in for the Umeng analytics SDK (a service, not rebuilt): each call is logged and kept in Calls.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    /// <summary>The analytics calls the game makes, recorded instead of sent.</summary>
    public static class Analytics
    {
        /// <summary>Each call so far as {method, args...}.</summary>
        public static List<string[]> Calls = new List<string[]>();

        /// <summary>The app key StartWithAppKeyAndChannelId got.</summary>
        public static string AppKey { get; private set; }

        /// <summary>The channel id StartWithAppKeyAndChannelId got.</summary>
        public static string ChannelId { get; private set; }

        /// <summary>Starts the SDK with an app key and channel.</summary>
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            AppKey = appKey;
            ChannelId = channelId;
            Record("StartWithAppKeyAndChannelId", appKey, channelId);
        }

        /// <summary>Turns the SDK's own log on or off.</summary>
        public static void SetLogEnabled(bool value)
        {
            Record("SetLogEnabled", value.ToString());
        }

        /// <summary>Counts an event.</summary>
        public static void Event(string eventId)
        {
            Record("Event", eventId);
        }

        /// <summary>Counts an event with a label.</summary>
        public static void Event(string eventId, string label)
        {
            Record("Event", eventId, label);
        }

        /// <summary>The app came to the front.</summary>
        public static void onResume(string appKey, string channelId)
        {
            Record("onResume", appKey, channelId);
        }

        /// <summary>The app went to the back.</summary>
        public static void onPause()
        {
            Record("onPause");
        }

        /// <summary>The app is quitting.</summary>
        public static void onKillProcess()
        {
            Record("onKillProcess");
        }

        private static void Record(string method, params string[] args)
        {
            string[] call = new string[args.Length + 1];
            call[0] = method;
            args.CopyTo(call, 1);
            Calls.Add(call);
            Debug.Log("Umeng." + method + "(" + string.Join(", ", args) + ")");
        }
    }
}
