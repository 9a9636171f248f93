// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each value in one static dictionary by key, so setting an int, float or string under a
    /// key replaces whatever kind was stored there, and SetString stores null as an empty string.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_Prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            s_Prefs[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            s_Prefs[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Get(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            s_Prefs[key] = value ?? "";
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        // The stored value, or defaultValue when none (or one of another kind) is stored.
        private static T Get<T>(string key, T defaultValue)
        {
            object v;
            return s_Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return s_Prefs.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            s_Prefs.Remove(key);
        }

        public static void DeleteAll()
        {
            s_Prefs.Clear();
        }
    }
}
