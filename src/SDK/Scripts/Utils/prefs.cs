/*
 * Forwards key-value storage to whatever handler subscribes to PrefsEvent, tagging calls "SET" or
 * "GET". Without a subscriber, SetItem does nothing and GetItem returns the supplied default.
 */
using UnityEngine;

namespace SDK.Scripts.Utils
{
    public class Prefs
    {
        public delegate string PrefsDelegate(string type, string key, string value);
        
        public static event PrefsDelegate PrefsEvent;

        public static void SetItem(string key, string value)
        {
            if(PrefsEvent != null){
                PrefsEvent("SET", key, value);
            }
        }

        public static string GetItem(string key, string value = "")
        {
            if(PrefsEvent != null){
                return PrefsEvent("GET", key, value);
            }
            return value;
        }
    }
}
