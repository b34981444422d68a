// Stand-in for Unity's PlayerPrefs (the string values ObscuredPrefs keeps there): one JSON file, whose path comes from the
// environment variable PLAYERPREFS_FILE (default "PlayerPrefs.txt"); a new path reloads from the new file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> store;
        static string path;

        static Dictionary<string, string> Data
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (string.IsNullOrEmpty(p)) p = "PlayerPrefs.txt";
                if (store == null || p != path)
                {
                    path = p;
                    store = File.Exists(p) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(p)) ?? new Dictionary<string, string>() : new Dictionary<string, string>();
                }
                return store;
            }
        }

        public static string GetString(string key) { return Data.TryGetValue(key, out string v) ? v : ""; }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static void SetString(string key, string value)
        {
            Data[key] = value ?? "";
            File.WriteAllText(path, JsonSerializer.Serialize(store));
        }
    }
}
