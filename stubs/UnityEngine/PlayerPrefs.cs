// Stand-in for UnityEngine.PlayerPrefs: typed values kept in a JSON file.
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.Json;

    public static class PlayerPrefs
    {
        private static string _filePath = DefaultPath();

        private static Dictionary<string, string> _values;

        /// <summary>
        /// Host-side (not a Unity API): the file the values are kept in, read on first use and
        /// written on every change. Tests point it at a file of their own.
        /// </summary>
        public static string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                _values = null;
            }
        }

        private static string DefaultPath()
        {
            var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return Path.Combine(string.IsNullOrEmpty(home) ? Path.GetTempPath() : home, ".unity-standin", "PlayerPrefs.json");
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(_filePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_filePath))
                        : new Dictionary<string, string>();
                }

                return _values;
            }
        }

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue("s:" + key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values["s:" + key] = value;
            // This stub writes the whole file again on each change, while Unity keeps changes in
            // memory until Save is called or the application quits.
            Save();
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            return Values.TryGetValue("i:" + key, out value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values["i:" + key] = value.ToString();
            Save();
        }

        public static void DeleteKey(string key)
        {
            Values.Remove("s:" + key);
            Values.Remove("i:" + key);
            Save();
        }

        public static void Save()
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(_filePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(_filePath, JsonSerializer.Serialize(Values));
        }
    }
}
