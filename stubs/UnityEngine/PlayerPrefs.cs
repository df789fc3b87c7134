// Stand-in for the Unity engine (not available here): PlayerPrefs, kept in a file in the player's data folder and written by Save().
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        public static string FilePath
        {
            get { return Path.Combine(Engine.DataDir, "PlayerPrefs.txt"); }
        }

        // Each line is a key, a tab and its value.
        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                            {
                                values[line.Substring(0, tab)] = line.Substring(tab + 1);
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // A value stored with SetString still reads here if it parses as an integer, and
            // SetInt's digits read back through GetString. Unity keeps the two kinds apart and
            // returns the default instead.
            return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Engine.DataDir);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            lines.Sort(System.StringComparer.Ordinal);
            File.WriteAllLines(FilePath, lines);
        }
    }
}
