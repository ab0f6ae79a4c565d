// Stand-in for UnityEngine.PlayerPrefs (Unity engine): kept in memory, written by Save (and on quit) to
// persistentDataPath/PlayerPrefs.json, read back on first use.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public partial class PlayerPrefs
    {
        internal static bool s_Loaded;
        static Dictionary<string, JsonElement> s_Values = new Dictionary<string, JsonElement>();
        static readonly object s_Lock = new object();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (!s_Loaded)
                {
                    s_Loaded = true;
                    s_Values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return s_Values;
            }
        }

        static void Set(string key, object v) { lock (s_Lock) Values[key] = JsonSerializer.SerializeToElement(v); }
        static bool TryGet(string key, JsonValueKind kind, out JsonElement e)
        {
            lock (s_Lock) return Values.TryGetValue(key, out e) && e.ValueKind == kind;
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue)
            => TryGet(key, JsonValueKind.Number, out var e) && e.TryGetInt32(out int v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue)
            => TryGet(key, JsonValueKind.String, out var e) ? e.GetString() : defaultValue;
        public static void Save()
        {
            lock (s_Lock)
            {
                if (!s_Loaded) return;
                File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values));
            }
        }
    }
}
