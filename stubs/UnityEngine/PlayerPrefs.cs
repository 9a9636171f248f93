// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_Prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            s_Prefs[key] = value;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        /// <summary>The stored int, or defaultValue when none is (or another kind is) stored.</summary>
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return s_Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            s_Prefs[key] = value;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return s_Prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            s_Prefs[key] = value ?? "";
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return s_Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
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

        public static void Save()
        {
        }
    }
}
