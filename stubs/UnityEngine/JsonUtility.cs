// Stand-in of UnityEngine.JsonUtility: not the real thing; hands the work on to LitJson.
namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) { return obj == null ? "" : LitJson.JsonMapper.ToJson(obj); }

        public static T FromJson<T>(string json) { return LitJson.JsonMapper.ToObject<T>(json); }
    }
}
