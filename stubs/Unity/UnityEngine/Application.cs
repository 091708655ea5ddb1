// Stand-in for UnityEngine.Application (Unity's engine is not available here): the folders are
// set by the host (EngineHost.Init); the host is a phone to the game, a mobile platform.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static string persistentDataPath { get; internal set; } = Path.Combine(Environment.CurrentDirectory, "persistent");
        public static string dataPath { get; internal set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "cache"); } }

        public static string identifier { get; internal set; } = "com.bribevex.tower";
        public static string version { get; internal set; } = "1.0.0";
        public static int targetFrameRate = -1;

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isMobilePlatform
        {
            get { return true; }
        }

        internal static bool s_Quitting;

        public static void Quit()
        {
            s_Quitting = true;
        }

        // no browser or store here: the request goes to the log
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        [ThreadStatic] private static bool s_InLog;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (s_InLog || null == logMessageReceived)
            {
                return;
            }
            s_InLog = true;
            try
            {
                logMessageReceived(condition, stackTrace, type);
            }
            finally
            {
                s_InLog = false;
            }
        }
    }
}
