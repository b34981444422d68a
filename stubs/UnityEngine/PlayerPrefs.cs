// Stand-in for Unity's PlayerPrefs: int/float/string values kept in one JSON file, whose path comes from the
// environment variable PLAYERPREFS_FILE (default "PlayerPrefs.txt"); a new path reloads from the new file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Int { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Float { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> String { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string path;

        static Store Data
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (string.IsNullOrEmpty(p)) p = "PlayerPrefs.txt";
                if (store == null || p != path)
                {
                    path = p;
                    store = File.Exists(p) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(p)) ?? new Store() : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key) { return Data.Int.TryGetValue(key, out int v) ? v : 0; }
        public static float GetFloat(string key) { return Data.Float.TryGetValue(key, out float v) ? v : 0f; }
        public static string GetString(string key) { return Data.String.TryGetValue(key, out string v) ? v : ""; }

        public static void SetInt(string key, int value) { DeleteKey(key, false); Data.Int[key] = value; Save(); }
        public static void SetFloat(string key, float value) { DeleteKey(key, false); Data.Float[key] = value; Save(); }
        public static void SetString(string key, string value) { DeleteKey(key, false); Data.String[key] = value ?? ""; Save(); }

        public static bool HasKey(string key) { return Data.Int.ContainsKey(key) || Data.Float.ContainsKey(key) || Data.String.ContainsKey(key); }
        public static void DeleteKey(string key) { DeleteKey(key, true); }
        public static void DeleteAll() { Data.Int.Clear(); Data.Float.Clear(); Data.String.Clear(); Save(); }

        static void DeleteKey(string key, bool save)
        {
            Data.Int.Remove(key);
            Data.Float.Remove(key);
            Data.String.Remove(key);
            if (save) Save();
        }

        public static void Save()
        {
            Store d = Data;
            File.WriteAllText(path, JsonSerializer.Serialize(d));
        }
    }
}
