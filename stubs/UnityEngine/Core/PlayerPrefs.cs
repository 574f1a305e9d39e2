// Stand-in for UnityEngine.PlayerPrefs (Unity engine, not rebuilt): kept in a JSON file under Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store = new Store();

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        internal static void Load()
        {
            store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) ?? new Store() : new Store();
        }

        static void Write()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            string tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, JsonConvert.SerializeObject(store, Formatting.Indented));
            File.Move(tmp, FilePath, true);
        }

        static void Forget(string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => store.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key) => store.floats.TryGetValue(key, out var v) ? v : 0f;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => store.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);

        public static void SetInt(string key, int value) { Forget(key); store.ints[key] = value; Write(); }
        public static void SetFloat(string key, float value) { Forget(key); store.floats[key] = value; Write(); }
        public static void SetString(string key, string value) { Forget(key); store.strings[key] = value ?? ""; Write(); }
        public static void DeleteKey(string key) { Forget(key); Write(); }
    }
}
