// Stand-in for CodeStage.AntiCheat.ObscuredTypes: ObscuredPrefs keeps each value in UnityEngine.PlayerPrefs under a
// hex name and as base64 text, both XOR-ed with CryptoKey, so the prefs file holds no plain name or value;
// ObscuredInt/Float/String/Bool only keep the key they are given.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public static string CryptoKey = "stand-in prefs key";

        static byte[] Xor(byte[] data)
        {
            byte[] key = Encoding.UTF8.GetBytes(string.IsNullOrEmpty(CryptoKey) ? "-" : CryptoKey);
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++) result[i] = (byte)(data[i] ^ key[i % key.Length]);
            return result;
        }

        static string PrefsName(string key)
        {
            return Convert.ToHexString(Xor(Encoding.UTF8.GetBytes(key)));
        }

        static void Set(string key, string plain)
        {
            PlayerPrefs.SetString(PrefsName(key), Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(plain ?? ""))));
        }

        // null when the key was never saved (with this CryptoKey).
        static string Get(string key)
        {
            string name = PrefsName(key);
            if (!PlayerPrefs.HasKey(name)) return null;
            return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(PlayerPrefs.GetString(name))));
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetBool(string key, bool value) { Set(key, value ? "1" : "0"); }

        /// <summary>
        /// A missing key gives 0 here, and there is no overload taking a default value, while
        /// ACTk's ObscuredPrefs, like PlayerPrefs, also offers GetInt(key, defaultValue).
        /// </summary>
        public static int GetInt(string key)
        {
            int v;
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        public static float GetFloat(string key)
        {
            float v;
            return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f;
        }

        public static string GetString(string key) { return Get(key) ?? ""; }
        public static bool GetBool(string key) { return Get(key) == "1"; }
    }

    public struct ObscuredInt
    {
        internal static int cryptoKey;
        public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; }
    }

    public struct ObscuredFloat
    {
        internal static int cryptoKey;
        public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; }
    }

    public struct ObscuredString
    {
        internal static string cryptoKey;
        public static void SetNewCryptoKey(string newKey) { cryptoKey = newKey; }
    }

    public struct ObscuredBool
    {
        internal static byte cryptoKey;
        public static void SetNewCryptoKey(byte newKey) { cryptoKey = newKey; }
    }
}
