// Stand-in of UnityEngine.SceneManagement: not the real thing. Scenes are plain views in
// src/Assets/Scenes/<Name>.view; scenes.txt there gives the build order (index 0 first). A load asked
// for by the game is done at the end of the frame (or the start of the next one), as Unity does.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName;
        internal int index;
        public string name { get { return sceneName; } }
        public int buildIndex { get { return index; } }
    }

    public static class SceneManager
    {
        static Scene active;
        static string pendingName;
        static LoadSceneMode pendingMode;

        internal static void Reset() { active = default(Scene); pendingName = null; }

        static string ScenesDir { get { return Path.Combine(Engine.AssetsPath, "Scenes"); } }
        internal static List<string> BuildList()
        {
            var l = new List<string>();
            var f = Path.Combine(ScenesDir, "scenes.txt");
            if (File.Exists(f))
                foreach (var line in File.ReadAllLines(f))
                {
                    var s = line.Trim();
                    if (s.Length > 0 && !s.StartsWith("#")) l.Add(s);
                }
            return l;
        }

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            var l = BuildList();
            if (sceneBuildIndex < 0 || sceneBuildIndex >= l.Count)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it is not in the build list (scenes.txt)");
                return;
            }
            LoadScene(l[sceneBuildIndex], mode);
        }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // This stub only checks that the view file exists, so a scene missing from scenes.txt
            // still loads (with build index -1); Unity refuses scenes that are not in the build
            // settings.
            if (!File.Exists(Path.Combine(ScenesDir, sceneName + ".view")))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no " + sceneName + ".view in " + ScenesDir);
                return;
            }
            pendingName = sceneName; pendingMode = mode;
        }

        /// <summary>Does a pending load (Engine calls this between frames).</summary>
        internal static void RunPending()
        {
            if (pendingName == null) return;
            var n = pendingName; pendingName = null;
            LoadNow(n, pendingMode);
        }

        internal static void LoadNow(string sceneName, LoadSceneMode mode)
        {
            var file = Path.Combine(ScenesDir, sceneName + ".view");
            if (!File.Exists(file)) throw new FileNotFoundException("Scene view not found", file);
            if (mode == LoadSceneMode.Single)
                foreach (var r in World.roots.ToArray())
                    if (!r.dontDestroy) World.DestroyNow(r);
            active = new Scene { sceneName = sceneName, index = BuildList().IndexOf(sceneName) };
            var roots = ViewReader.Build(file, true);
            foreach (var r in roots) World.roots.Add(r);
            foreach (var r in roots) World.Activate(r);
        }
    }
}
