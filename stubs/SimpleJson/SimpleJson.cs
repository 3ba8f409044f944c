// Stand-in of the single-file SimpleJson library (SimpleJson.SimpleJson, JsonObject): not the real thing; parsing is handed on to LitJson.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using LitJson;

namespace SimpleJson
{
    /// <summary>A JSON object: keys to values (string, long, double, bool, null, JsonObject, JsonArray). ToString gives its JSON.</summary>
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    /// <summary>A JSON array read by DeserializeObject. ToString gives its JSON.</summary>
    public class JsonArray : List<object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    public static class SimpleJson
    {
        /// <summary>Reads JSON text: objects become JsonObject, arrays JsonArray, whole numbers long, others double.</summary>
        public static object DeserializeObject(string json)
        {
            if (json == null) throw new ArgumentNullException("json");
            // LitJson reads only objects and arrays at the top, so the text is read as the one item of an array.
            var reader = new JsonReader("[" + json + "]");
            reader.Read();
            // A malformed text throws FormatException in this stub. SimpleJson's DeserializeObject
            // throws SerializationException with the same "Invalid JSON string" message.
            if (!reader.Read() || reader.Token == JsonToken.ArrayEnd) throw new FormatException("Invalid JSON string");
            object value = ReadValue(reader);
            if (!reader.Read() || reader.Token != JsonToken.ArrayEnd || reader.Read()) throw new FormatException("Invalid JSON string");
            return value;
        }

        /// <summary>Reads JSON text into T: JsonObject and DateTime here, other types through LitJson's JsonMapper.</summary>
        public static T DeserializeObject<T>(string json)
        {
            if (typeof(T) == typeof(JsonObject) || typeof(T) == typeof(object))
                return (T)DeserializeObject(json);
            if (typeof(T) == typeof(DateTime))
                return (T)(object)DateTime.Parse((string)DeserializeObject(json), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            // Types other than JsonObject, object and DateTime are mapped by LitJson's JsonMapper,
            // not by SimpleJson's own serializer strategy. The rules for fields, properties and
            // names are therefore LitJson's.
            return JsonMapper.ToObject<T>(json);
        }

        /// <summary>Writes a value as JSON: dictionaries as objects, lists as arrays, DateTime as a round-trip string, other objects by their public fields and properties.</summary>
        public static string SerializeObject(object json)
        {
            var sb = new StringBuilder();
            Write(sb, json);
            return sb.ToString();
        }

        static object ReadValue(JsonReader reader)
        {
            switch (reader.Token)
            {
                case JsonToken.ObjectStart:
                    var obj = new JsonObject();
                    while (reader.Read() && reader.Token != JsonToken.ObjectEnd)
                    {
                        string key = (string)reader.Value;
                        reader.Read();
                        obj[key] = ReadValue(reader);
                    }
                    return obj;
                case JsonToken.ArrayStart:
                    var arr = new JsonArray();
                    while (reader.Read() && reader.Token != JsonToken.ArrayEnd)
                        arr.Add(ReadValue(reader));
                    return arr;
                case JsonToken.Int:
                    return (long)(int)reader.Value;
                case JsonToken.Long:
                    return Convert.ToInt64(reader.Value);
                case JsonToken.Double:
                    return (double)reader.Value;
                case JsonToken.String:
                case JsonToken.Boolean:
                case JsonToken.Null:
                    return reader.Value;
            }
            throw new FormatException("Invalid JSON string");
        }

        static void Write(StringBuilder sb, object value)
        {
            if (value == null) { sb.Append("null"); return; }
            if (value is string s) { WriteString(sb, s); return; }
            if (value is bool b) { sb.Append(b ? "true" : "false"); return; }
            if (value is char c) { WriteString(sb, c.ToString()); return; }
            if (value is Enum) { sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture)); return; }
            if (value is float f) { sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); return; }
            if (value is double d) { sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); return; }
            if (value is IConvertible && IsNumber(value)) { sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture)); return; }
            // The DateTime is written with the "o" round-trip format exactly as given. SimpleJson
            // first converts it to UTC and writes it with a trailing Z.
            if (value is DateTime dt) { WriteString(sb, dt.ToString("o", CultureInfo.InvariantCulture)); return; }
            if (value is IDictionary dict)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry e in dict)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    WriteString(sb, Convert.ToString(e.Key, CultureInfo.InvariantCulture));
                    sb.Append(':');
                    Write(sb, e.Value);
                }
                sb.Append('}');
                return;
            }
            if (value is IEnumerable list)
            {
                sb.Append('[');
                bool first = true;
                foreach (object item in list)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Write(sb, item);
                }
                sb.Append(']');
                return;
            }
            // Other objects: their public fields and readable properties, as an object.
            sb.Append('{');
            bool firstMember = true;
            Type type = value.GetType();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!firstMember) sb.Append(',');
                firstMember = false;
                WriteString(sb, field.Name);
                sb.Append(':');
                Write(sb, field.GetValue(value));
            }
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!prop.CanRead || prop.GetIndexParameters().Length > 0) continue;
                if (!firstMember) sb.Append(',');
                firstMember = false;
                WriteString(sb, prop.Name);
                sb.Append(':');
                Write(sb, prop.GetValue(value, null));
            }
            sb.Append('}');
        }

        static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is sbyte
                || value is uint || value is ulong || value is ushort || value is decimal;
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
