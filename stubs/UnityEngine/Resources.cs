// Stand-in of UnityEngine.Resources: not the real thing. Reads src/Assets/Resources/<path>: a plain
// view (.view) is a GameObject prefab, .txt/.json/.bytes a TextAsset; art types are blank placeholders
// named after the path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] textExts = { ".txt", ".json", ".bytes" };

        internal static void Clear() { cache.Clear(); }

        static string FileOf(string path, params string[] exts)
        {
            foreach (var e in exts)
            {
                var f = Path.Combine(Path.Combine(Engine.AssetsPath, "Resources"), path + e);
                if (File.Exists(f)) return f;
            }
            return null;
        }

        internal static GameObject LoadPrefab(string path)
        {
            if (cache.TryGetValue("view:" + path, out var o)) return (GameObject)o;
            var f = FileOf(path, ".view");
            if (f == null) return null;
            var roots = ViewReader.Build(f, false);
            cache["view:" + path] = roots[0];
            return roots[0];
        }
        static TextAsset LoadText(string path)
        {
            if (cache.TryGetValue("text:" + path, out var o)) return (TextAsset)o;
            var f = FileOf(path, textExts);
            if (f == null) return null;
            var t = new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileName(path) };
            cache["text:" + path] = t;
            return t;
        }
        /// <summary>Art (Sprite, Font, Material...): a blank placeholder named after the path.</summary>
        internal static Object Placeholder(string path, Type type)
        {
            string key = "art:" + type.FullName + ":" + path;
            if (cache.TryGetValue(key, out var o)) return o;
            o = (Object)Activator.CreateInstance(type, true);
            o.name = Path.GetFileName(path);
            cache[key] = o;
            return o;
        }

        public static Object Load(string path) { return (Object)LoadPrefab(path) ?? LoadText(path); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = systemTypeInstance;
            if (t == typeof(Object)) return Load(path);
            if (t == typeof(GameObject)) return LoadPrefab(path);
            if (typeof(Component).IsAssignableFrom(t)) return LoadPrefab(path)?.GetComponent(t);
            if (t == typeof(TextAsset)) return LoadText(path);
            // Any other type gives a blank object named after the path, whether or not a file
            // exists there, whereas Unity's Resources.Load returns null when no asset is found.
            return Placeholder(path, t);
        }
    }
}
