// Stand-in for UnityEngine.PlayerPrefs (Unity's engine is not available here): kept in
// PlayerPrefs.json under Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private static Store s_Store;
        private static string s_Path;

        private static Store Prefs
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (null == s_Store || path != s_Path)
                {
                    s_Path = path;
                    s_Store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) : new Store();
                }
                return s_Store;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(s_Path ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")));
            File.WriteAllText(s_Path ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonConvert.SerializeObject(Prefs, Formatting.Indented));
        }

        private static void Remove(string key)
        {
            Prefs.Ints.Remove(key);
            Prefs.Floats.Remove(key);
            Prefs.Strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            Remove(key);
            Prefs.Ints[key] = value;
            // Every set writes the whole file at once, whereas Unity keeps changes in memory until
            // Save is called or the application quits.
            Save();
        }

        public static void SetFloat(string key, float value)
        {
            Remove(key);
            Prefs.Floats[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Remove(key);
            Prefs.Strings[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Prefs.Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return Prefs.Floats.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Prefs.Strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Prefs.Ints.ContainsKey(key) || Prefs.Floats.ContainsKey(key) || Prefs.Strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            // This writes an empty store to the file straight away, whereas Unity only writes
            // deleted keys to disk on Save or at quit.
            s_Store = new Store();
            Save();
        }
    }
}
