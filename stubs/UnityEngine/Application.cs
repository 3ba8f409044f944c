// Stand-in of UnityEngine.Application (and RuntimePlatform): not the real thing. Paths point into
// src/Assets (Engine.AssetsPath); the platform is Android, the game's own.
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        public static string dataPath { get { return Engine.AssetsPath; } }
        public static string streamingAssetsPath { get { return Path.Combine(Engine.AssetsPath, "StreamingAssets"); } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
    }
}
