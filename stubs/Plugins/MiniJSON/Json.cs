// Stand-in for the MiniJSON library: hands on to System.Text.Json and returns what MiniJSON's callers
// read (Dictionary<string,object>, List<object>, long, double, string, bool, null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Parses JSON text; returns null for null or malformed input.</summary>
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                    return ToObject(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object ToObject(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
                    return list;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number:
                    long l;
                    if (e.TryGetInt64(out l)) return l;
                    return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        /// <summary>Writes dictionaries, lists, strings, numbers, booleans and null as JSON text.</summary>
        public static string Serialize(object obj)
        {
            var sb = new StringBuilder();
            Write(sb, obj);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, object value)
        {
            if (value == null) { sb.Append("null"); return; }
            if (value is string s) { sb.Append(JsonSerializer.Serialize(s)); return; }
            if (value is bool b) { sb.Append(b ? "true" : "false"); return; }
            if (value is char c) { sb.Append(JsonSerializer.Serialize(c.ToString())); return; }
            if (value is IDictionary d)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in d)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    sb.Append(JsonSerializer.Serialize(entry.Key.ToString())).Append(':');
                    Write(sb, entry.Value);
                }
                sb.Append('}');
                return;
            }
            if (value is IList list)
            {
                sb.Append('[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    Write(sb, list[i]);
                }
                sb.Append(']');
                return;
            }
            if (value is float f) { sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); return; }
            if (value is double db) { sb.Append(db.ToString("R", CultureInfo.InvariantCulture)); return; }
            // An enum is written as its number here, while MiniJSON writes its name as a string.
            if (value is Enum) { sb.Append(Convert.ToInt64(value, CultureInfo.InvariantCulture)); return; }
            if (value is IConvertible conv && IsNumber(value)) { sb.Append(conv.ToString(CultureInfo.InvariantCulture)); return; }
            sb.Append(JsonSerializer.Serialize(value.ToString()));
        }

        static bool IsNumber(object v)
        {
            return v is int || v is uint || v is long || v is ulong || v is short || v is ushort || v is byte || v is sbyte || v is decimal;
        }
    }
}
