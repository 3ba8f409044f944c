// Stand-in of UnityEngine.PlayerPrefs: not the real thing. Keys live in one plain file at
// Engine.PrefsPath ("i|f|s <tab> key <tab> value" a line), written on every Set and on Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> data;
        static string loadedFrom;

        static Dictionary<string, KeyValuePair<char, string>> Data
        {
            get
            {
                if (data != null && loadedFrom == Engine.PrefsPath) return data;
                data = new Dictionary<string, KeyValuePair<char, string>>();
                loadedFrom = Engine.PrefsPath;
                if (File.Exists(loadedFrom))
                    foreach (var line in File.ReadAllLines(loadedFrom, Encoding.UTF8))
                    {
                        var p = line.Split(new[] { '\t' }, 3);
                        if (p.Length == 3 && p[0].Length == 1) data[Unescape(p[1])] = new KeyValuePair<char, string>(p[0][0], Unescape(p[2]));
                    }
                return data;
            }
        }
        internal static void Reload() { data = null; }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        /// <summary>
        /// This stub rewrites the whole file on every Set, whereas Unity keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        static void Set(string key, char kind, string value) { Data[key] = new KeyValuePair<char, string>(kind, value); Save(); }
        static string Get(string key, char kind)
        {
            return Data.TryGetValue(key, out var v) && v.Key == kind ? v.Value : null;
        }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key, float defaultValue = 0f) { var v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static void Save()
        {
            var b = new StringBuilder();
            foreach (var kv in Data) b.Append(kv.Value.Key).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
            var dir = Path.GetDirectoryName(Path.GetFullPath(Engine.PrefsPath));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(Engine.PrefsPath, b.ToString(), new UTF8Encoding(false));
        }
    }
}
