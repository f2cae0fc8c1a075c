// A plain stand-in for the Unity engine: PlayerPrefs keeps float, int and string values, and Save
// writes them to a file that the next start reads back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static string path = "prefs.txt";
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key) => Get<float>(key);
        public static int GetInt(string key) => Get<int>(key);
        public static string GetString(string key) => Get<string>(key) ?? "";
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        static T Get<T>(string key) => values.TryGetValue(key, out object value) && value is T found ? found : default;

        // One line a key: the key, the type of its value and the value, separated by tabs.
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
                lines.Add(pair.Key + "\t" + pair.Value.GetType() + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(path, lines);
        }

        // Forgets every value, then reads those that the file at path holds.
        public static void Load()
        {
            values.Clear();
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t', 3);
                values[parts[0]] = Convert.ChangeType(parts[2], Type.GetType(parts[1]), CultureInfo.InvariantCulture);
            }
        }
    }
}
