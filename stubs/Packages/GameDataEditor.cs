// Working replacement for Game Data Editor (GameDataEditor), written from the game's calls: the
// default data is a JSON text asset read with System.Text.Json, and saved values live in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>Base of the data classes (GDECarData and the others).</summary>
    public abstract class IGDEData
    {
        protected string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string dataKey);
    }

    /// <summary>
    /// DataDictionary maps each entry's key to its fields ("_gdeSchema" names its schema). Saved
    /// values are kept in PlayerPrefs under the key given, which callers make as "entryKey_field".
    /// </summary>
    public static class GDEDataManager
    {
        public static Dictionary<string, object> DataDictionary { get; private set; }

        /// <summary>Loads the default data from the Resources text asset of that name.</summary>
        public static bool Init(string dataFilePath)
        {
            TextAsset asset = (TextAsset)Resources.Load(dataFilePath);
            DataDictionary = (Dictionary<string, object>)Convert(JsonDocument.Parse(asset.text).RootElement);
            return true;
        }

        private static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        dict[p.Name] = Convert(p.Value);
                    }
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        list.Add(Convert(item));
                    }
                    return list;
                case JsonValueKind.Number:
                    int i;
                    return e.TryGetInt32(out i) ? i : (object)e.GetSingle();
                case JsonValueKind.String:
                    return e.GetString();
                default:
                    return e.GetBoolean();
            }
        }

        /// <summary>The keys of the entries of that schema, in the data file's order (nothing is ever removed, so the dictionary keeps it).</summary>
        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = new List<string>();
            foreach (KeyValuePair<string, object> entry in DataDictionary)
            {
                string s;
                if (((Dictionary<string, object>)entry.Value).TryGetString("_gdeSchema", out s) && s == schema)
                {
                    dataKeys.Add(entry.Key);
                }
            }
            return dataKeys.Count > 0;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object value;
            DataDictionary.TryGetValue(key, out value);
            data = value as Dictionary<string, object>;
            return data != null;
        }

        public static bool GetBool(string key, bool defaultVal)
        {
            return GetInt(key, defaultVal ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool val)
        {
            PlayerPrefs.SetInt(key, val ? 1 : 0);
        }

        public static int GetInt(string key, int defaultVal)
        {
            return PlayerPrefs.GetInt(key, defaultVal);
        }

        public static void SetInt(string key, int val)
        {
            PlayerPrefs.SetInt(key, val);
        }

        public static float GetFloat(string key, float defaultVal)
        {
            return PlayerPrefs.GetFloat(key, defaultVal);
        }

        public static void SetFloat(string key, float val)
        {
            PlayerPrefs.SetFloat(key, val);
        }

        public static string GetString(string key, string defaultVal)
        {
            return PlayerPrefs.GetString(key, defaultVal);
        }

        public static void SetString(string key, string val)
        {
            PlayerPrefs.SetString(key, val);
        }

        /// <summary>The entry whose key is saved under key, or defaultVal when none is saved.</summary>
        public static T GetCustom<T>(string key, T defaultVal) where T : IGDEData, new()
        {
            T value;
            return DataDictionary.TryGetCustom(PlayerPrefs.GetString(key, null), out value) ? value : defaultVal;
        }

        /// <summary>Saves the entry's key (null forgets it).</summary>
        public static void SetCustom<T>(string key, T val) where T : IGDEData
        {
            if (val == null)
            {
                PlayerPrefs.DeleteKey(key);
                return;
            }
            PlayerPrefs.SetString(key, val.Key);
        }

        /// <summary>The entries whose keys are saved under key (a JSON array), or defaultVal when none are saved.</summary>
        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData, new()
        {
            return PlayerPrefs.HasKey(key) ? Entries<T>(JsonSerializer.Deserialize<string[]>(PlayerPrefs.GetString(key))) : defaultVal;
        }

        /// <summary>The entries of those keys (missing ones left out).</summary>
        internal static List<T> Entries<T>(IEnumerable<object> keys) where T : IGDEData, new()
        {
            List<T> list = new List<T>();
            foreach (object k in keys)
            {
                T item;
                if (DataDictionary.TryGetCustom((string)k, out item))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        public static void SetCustomList<T>(string key, List<T> val) where T : IGDEData
        {
            PlayerPrefs.SetString(key, JsonSerializer.Serialize(val.ConvertAll(item => item.Key)));
        }

        /// <summary>Forgets the saved value of one field, so it reads its default again.</summary>
        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
        }
    }

    /// <summary>Typed values of a data dictionary; each answers false (and the type's default) when the value is missing.</summary>
    public static class DictionaryExtensions
    {
        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool result)
        {
            return TryGet(dict, key, out result);
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int result)
        {
            float f;
            bool ok = dict.TryGetFloat(key, out f);
            result = (int)Math.Round(f);
            return ok;
        }

        /// <summary>Reads any number.</summary>
        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float result)
        {
            object value;
            bool ok = dict.TryGetValue(key, out value) && (value is int || value is float);
            result = ok ? System.Convert.ToSingle(value) : 0;
            return ok;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result)
        {
            return TryGet(dict, key, out result);
        }

        /// <summary>A colour written as {"r":1,"g":0.5,"b":0,"a":1}.</summary>
        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color result)
        {
            Dictionary<string, object> c;
            bool ok = TryGet(dict, key, out c);
            float r = 0, g = 0, b = 0, a = 0;
            if (ok)
            {
                c.TryGetFloat("r", out r);
                c.TryGetFloat("g", out g);
                c.TryGetFloat("b", out b);
                c.TryGetFloat("a", out a);
            }
            result = new Color(r, g, b, a);
            return ok;
        }

        /// <summary>A new T loaded from the entry under key (of DataDictionary); missing: null and false.</summary>
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T result)
            where T : IGDEData, new()
        {
            Dictionary<string, object> entry;
            result = null;
            if (key == null || !TryGet(dict, key, out entry))
            {
                return false;
            }
            result = new T();
            result.LoadFromDict(key, entry);
            return true;
        }

        /// <summary>Each entry key in the list field, resolved through DataDictionary.</summary>
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> result)
            where T : IGDEData, new()
        {
            List<object> keys;
            bool ok = TryGet(dict, key, out keys);
            result = ok ? GDEDataManager.Entries<T>(keys) : null;
            return ok;
        }

        private static bool TryGet<V>(Dictionary<string, object> dict, string key, out V result)
        {
            object value;
            bool ok = dict.TryGetValue(key, out value) && value is V;
            result = ok ? (V)value : default(V);
            return ok;
        }
    }
}
