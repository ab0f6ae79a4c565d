// Replacement for SharpJson's JsonDecoder: hands the parsing on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SharpJson
{
    public class JsonDecoder
    {
        public bool parseNumbersAsFloat;

        // Objects become Dictionary<string, object>, arrays List<object>, numbers double (float when parseNumbersAsFloat).
        public object Decode(string text)
        {
            using (JsonDocument doc = JsonDocument.Parse(text))
                return Convert(doc.RootElement);
        }

        object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array:
                    return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    return parseNumbersAsFloat ? (object)e.GetSingle() : e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
