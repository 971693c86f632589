// Part of the stand-in for the Unity engine: PlayerPrefs, kept in a JSON file under Application.persistentDataPath.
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
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_Store;
        static string s_File;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                string file = FilePath;
                if (s_Store != null && s_File == file) return s_Store;
                s_File = file;
                s_Store = null;
                if (File.Exists(file))
                {
                    try { s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(file)); }
                    catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + file + ": " + e.Message); }
                }
                if (s_Store == null) s_Store = new Store();
                s_Store.ints ??= new Dictionary<string, int>();
                s_Store.floats ??= new Dictionary<string, float>();
                s_Store.strings ??= new Dictionary<string, string>();
                return s_Store;
            }
        }

        static void Remove(Store d, string key) { d.ints.Remove(key); d.floats.Remove(key); d.strings.Remove(key); }

        /// <summary>
        /// Every set, delete and DeleteAll writes the file at once in this stub. Unity keeps
        /// changes in memory and writes them on Save or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Store d = Data; Remove(d, key); d.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Store d = Data; Remove(d, key); d.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Store d = Data; Remove(d, key); d.strings[key] = value ?? ""; Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        public static bool HasKey(string key) { Store d = Data; return d.ints.ContainsKey(key) || d.floats.ContainsKey(key) || d.strings.ContainsKey(key); }
        public static void DeleteKey(string key) { Remove(Data, key); Save(); }
        public static void DeleteAll() { Store d = Data; d.ints.Clear(); d.floats.Clear(); d.strings.Clear(); Save(); }

        public static void Save()
        {
            Store d = Data;
            try { File.WriteAllText(s_File, JsonSerializer.Serialize(d, new JsonSerializerOptions { WriteIndented = true, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals })); }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot write " + s_File + ": " + e.Message); }
        }

        internal static void Forget() { s_Store = null; s_File = null; }
    }
}
