/*
 * Thin static wrappers over Unity's PlayerPrefs, used here by gdk_game_manager for its start time
 * and by gdk_music for the sound volume.
 */
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 本地存储 (PlayerPrefs)
    /// </summary>
    public class gdk_localStorage
    {
        public static bool hasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        /// <summary>
        /// A key that was never set reads as 0, and the float and string getters give 0 and an
        /// empty string, so callers test hasKey first when a missing key must differ from a stored
        /// value.
        /// </summary>
        public static int getInt(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public static void setInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static float getFloat(string key)
        {
            return PlayerPrefs.GetFloat(key);
        }

        public static void setFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public static string getString(string key)
        {
            return PlayerPrefs.GetString(key);
        }

        public static void setString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }
    }
}
