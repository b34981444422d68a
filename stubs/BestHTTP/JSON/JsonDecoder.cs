// Stand-in for BestHTTP's JSON decoder: JSON text becomes Dictionary<string, object>, List<object>, double, string,
// bool or null.
using System.Collections.Generic;
using System.Text.Json;

namespace BestHTTP.JSON
{
    public static class JsonDecoder
    {
        public static object Decode(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json)) return Decode(doc.RootElement);
        }

        static object Decode(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = Decode(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(Decode(item));
                    return list;
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
