// Stand-in for the game engine's PlayerPrefs (namespace UnityEngine): int, float and string values
// kept in a file, so progress outlives the program. The folder comes from the environment variable
// GAME_PREFS_DIR (tests give each test a fresh one), else the user's application data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public const string FolderVariable = "GAME_PREFS_DIR";
        static string loadedFrom;
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string file()
        {
            string dir = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BlockCodingGame");
            return Path.Combine(dir, "playerprefs.txt");
        }

        static Dictionary<string, object> prefs()
        {
            string f = file();
            if (f == loadedFrom) return values;
            loadedFrom = f;
            values.Clear();
            if (File.Exists(f))
                foreach (string line in File.ReadAllLines(f))
                {
                    string[] p = line.Split('\t');
                    if (p.Length < 3) continue;
                    string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
                    values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                        : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                }
            return values;
        }

        static void set(string key, object value)
        {
            prefs()[key] = value;
            Save();
        }

        static T get<T>(string key, T defaultValue) => prefs().TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static void SetInt(string key, int value) => set(key, value);
        public static void SetFloat(string key, float value) => set(key, value);
        public static void SetString(string key, string value) => set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => get(key, defaultValue);
        public static bool HasKey(string key) => prefs().ContainsKey(key);

        public static void Save()
        {
            string f = file();
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            File.WriteAllLines(f, prefs().Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }
    }
}
