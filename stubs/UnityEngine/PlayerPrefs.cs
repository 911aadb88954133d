// Stand-in for the Unity engine (UnityEngine): player preferences, kept in one JSON file.
// The file is <Folder>/playerprefs.json; Folder is Application.persistentDataPath unless a host sets it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string _folder;
        public static string Folder { get => _folder ?? Application.persistentDataPath; set => _folder = value; }
        public static string FilePath => Path.Combine(Folder, "playerprefs.json");

        // Values stored as text with a type tag: "i:", "f:" or "s:".
        static Dictionary<string, string> _values;
        static string _loadedFrom;
        static readonly object _lock = new object();

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null || _loadedFrom != FilePath)
                {
                    _loadedFrom = FilePath;
                    _values = new Dictionary<string, string>();
                    try
                    {
                        if (File.Exists(_loadedFrom))
                            _values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_loadedFrom)) ?? _values;
                    }
                    catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + _loadedFrom + ": " + e.Message); }
                }
                return _values;
            }
        }

        /// <summary>
        /// Every set and delete writes the whole file at once here, whereas Unity keeps changes in
        /// memory until Save is called or the application quits.
        /// </summary>
        static void Put(string key, string tagged) { lock (_lock) { Values[key] = tagged; Save(); } }
        static bool TryGet(string key, char tag, out string v)
        {
            lock (_lock)
            {
                v = null;
                if (key == null || !Values.TryGetValue(key, out string s) || s.Length < 2 || s[0] != tag) return false;
                v = s.Substring(2); return true;
            }
        }

        public static void SetInt(string key, int value) => Put(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Put(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Put(key, "s:" + (value ?? ""));

        public static int GetInt(string key, int defaultValue = 0) =>
            TryGet(key, 'i', out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int r) ? r : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            TryGet(key, 'f', out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float r) ? r : defaultValue;
        public static string GetString(string key, string defaultValue = "") => TryGet(key, 's', out string v) ? v : defaultValue;

        public static bool HasKey(string key) { lock (_lock) return key != null && Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (_lock) { if (key != null && Values.Remove(key)) Save(); } }
        public static void DeleteAll() { lock (_lock) { Values.Clear(); Save(); } }

        public static void Save()
        {
            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(Folder);
                    string tmp = FilePath + ".tmp";
                    File.WriteAllText(tmp, JsonSerializer.Serialize(Values));
                    File.Move(tmp, FilePath, true);
                }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot write " + FilePath + ": " + e.Message); }
            }
        }
    }
}
