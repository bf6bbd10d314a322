// Stand-in for the Unity engine's PlayerPrefs: keys and values kept in a JSON file under
// Application.persistentDataPath, written on every change, so settings survive a restart.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store;
        private static string filePath;

        private static Store Data
        {
            get
            {
                if (store == null)
                {
                    filePath = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                    store = File.Exists(filePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)) : new Store();
                }
                return store;
            }
        }

        /// <summary>Drops what is in memory, so the next read loads the file again as after a restart.</summary>
        internal static void Reload()
        {
            store = null;
        }

        private static void Save()
        {
            File.WriteAllText(filePath, JsonSerializer.Serialize(store));
        }

        private static void Set<T>(Dictionary<string, T> values, string key, T value)
        {
            T old;
            if (values.TryGetValue(key, out old) && EqualityComparer<T>.Default.Equals(old, value))
            {
                return;
            }
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
            values[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Data.ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return Data.floats.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Data.strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(Data.ints, key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(Data.floats, key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(Data.strings, key, value);
        }
    }
}
