// Stand-in of UnityEngine.Application (and RuntimePlatform): not the real thing. Paths point into
// src/Assets (Engine.AssetsPath); the platform is Android, the game's own. Log messages reach
// logMessageReceived through Debug.
using System.IO;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        /// <summary>Raised by Debug on the main thread.</summary>
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, LogType type) { logMessageReceived?.Invoke(condition, "", type); }

        public static string dataPath { get { return Engine.AssetsPath; } }
        public static string streamingAssetsPath { get { return Path.Combine(Engine.AssetsPath, "StreamingAssets"); } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
    }
}
