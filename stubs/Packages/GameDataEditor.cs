// Working replacement for Game Data Editor (GameDataEditor), written from the game's calls: the
// default data is a JSON text asset read with System.Text.Json, and saved values live in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>Base of the generated data classes (GDECarData and the others).</summary>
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
    /// The default data: DataDictionary maps each entry's key to its fields (field name to value;
    /// "_gdeSchema" names the entry's schema). Saved values are kept in PlayerPrefs under the key
    /// given, which callers make as "entryKey_field".
    /// </summary>
    public static class GDEDataManager
    {
        private const string SchemaField = "_gdeSchema";

        private static Dictionary<string, object> dataDictionary = new Dictionary<string, object>();
        private static List<string> entryKeys = new List<string>();

        public static Dictionary<string, object> DataDictionary
        {
            get { return dataDictionary; }
        }

        /// <summary>Loads the default data from the Resources text asset of that name.</summary>
        public static bool Init(string dataFilePath)
        {
            TextAsset asset = Resources.Load(dataFilePath) as TextAsset;
            if (asset == null)
            {
                Debug.LogError("[GDEDataManager] no data file " + dataFilePath);
                return false;
            }
            return InitFromText(asset.text);
        }

        private static bool InitFromText(string json)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            List<string> keys = new List<string>();
            try
            {
                JsonDocumentOptions options = new JsonDocumentOptions();
                options.AllowTrailingCommas = true;
                options.CommentHandling = JsonCommentHandling.Skip;
                using (JsonDocument doc = JsonDocument.Parse(json, options))
                {
                    foreach (JsonProperty entry in doc.RootElement.EnumerateObject())
                    {
                        if (!data.ContainsKey(entry.Name))
                        {
                            keys.Add(entry.Name);
                        }
                        data[entry.Name] = Convert(entry.Value);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("[GDEDataManager] data file unreadable: " + e.Message);
                return false;
            }
            dataDictionary = data;
            entryKeys = keys;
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
                    if (e.TryGetInt32(out i))
                    {
                        return i;
                    }
                    double d = e.GetDouble();
                    if (d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue)
                    {
                        return (int)d;
                    }
                    return (float)d;
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.String:
                    return e.GetString();
                default:
                    return null;
            }
        }

        /// <summary>The keys of the entries of that schema, in the data file's order.</summary>
        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = new List<string>();
            foreach (string key in entryKeys)
            {
                Dictionary<string, object> entry = dataDictionary[key] as Dictionary<string, object>;
                string entrySchema;
                if (entry != null && entry.TryGetString(SchemaField, out entrySchema) && entrySchema == schema)
                {
                    dataKeys.Add(key);
                }
            }
            return dataKeys.Count > 0;
        }

        /// <summary>The default fields of one entry.</summary>
        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object value;
            if (key != null && dataDictionary.TryGetValue(key, out value))
            {
                data = value as Dictionary<string, object>;
                return data != null;
            }
            data = null;
            return false;
        }

        public static bool GetBool(string key, bool defaultVal)
        {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultVal;
        }

        public static void SetBool(string key, bool val)
        {
            PlayerPrefs.SetInt(key, val ? 1 : 0);
        }

        public static int GetInt(string key, int defaultVal)
        {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultVal;
        }

        public static void SetInt(string key, int val)
        {
            PlayerPrefs.SetInt(key, val);
        }

        public static float GetFloat(string key, float defaultVal)
        {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defaultVal;
        }

        public static void SetFloat(string key, float val)
        {
            PlayerPrefs.SetFloat(key, val);
        }

        public static string GetString(string key, string defaultVal)
        {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultVal;
        }

        public static void SetString(string key, string val)
        {
            PlayerPrefs.SetString(key, val ?? string.Empty);
        }

        /// <summary>A colour saved as the text "r,g,b,a".</summary>
        public static Color GetColor(string key, Color defaultVal)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultVal;
            }
            string[] parts = PlayerPrefs.GetString(key).Split(',');
            float[] c = new float[4];
            if (parts.Length != 4)
            {
                return defaultVal;
            }
            for (int i = 0; i < 4; i++)
            {
                if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out c[i]))
                {
                    return defaultVal;
                }
            }
            return new Color(c[0], c[1], c[2], c[3]);
        }

        public static void SetColor(string key, Color val)
        {
            PlayerPrefs.SetString(key, string.Join(",", new string[]
            {
                val.r.ToString("R", CultureInfo.InvariantCulture), val.g.ToString("R", CultureInfo.InvariantCulture),
                val.b.ToString("R", CultureInfo.InvariantCulture), val.a.ToString("R", CultureInfo.InvariantCulture)
            }));
        }

        /// <summary>The entry whose key is saved under key, or defaultVal when none is saved.</summary>
        public static T GetCustom<T>(string key, T defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultVal;
            }
            T value;
            return dataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out value) ? value : defaultVal;
        }

        /// <summary>Saves the entry's key (a null item removes the saved value).</summary>
        public static void SetCustom<T>(string key, T val) where T : IGDEData
        {
            if (val == null)
            {
                PlayerPrefs.DeleteKey(key);
                return;
            }
            PlayerPrefs.SetString(key, val.Key);
        }

        /// <summary>The entries whose keys are saved under key, or defaultVal when none are saved.</summary>
        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultVal;
            }
            List<T> list = new List<T>();
            string[] keys;
            try
            {
                keys = JsonSerializer.Deserialize<string[]>(PlayerPrefs.GetString(key));
            }
            catch (JsonException)
            {
                return defaultVal;
            }
            foreach (string k in keys ?? new string[0])
            {
                T item;
                if (dataDictionary.TryGetCustom(k, out item))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>Saves the entries' keys, as a JSON array (a null list removes the saved value).</summary>
        public static void SetCustomList<T>(string key, List<T> val) where T : IGDEData
        {
            if (val == null)
            {
                PlayerPrefs.DeleteKey(key);
                return;
            }
            List<string> keys = new List<string>();
            foreach (T item in val)
            {
                keys.Add(item == null ? null : item.Key);
            }
            PlayerPrefs.SetString(key, JsonSerializer.Serialize(keys));
        }

        /// <summary>Forgets the saved value of one field, so it reads its default again.</summary>
        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
        }
    }

    /// <summary>Reading typed values out of a data dictionary; each answers false (and the type's default) when the value is missing.</summary>
    public static class DictionaryExtensions
    {
        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool result)
        {
            object value;
            if (TryGet(dict, key, out value) && value is bool)
            {
                result = (bool)value;
                return true;
            }
            result = false;
            return false;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int result)
        {
            object value;
            double d;
            if (TryGet(dict, key, out value) && TryNumber(value, out d))
            {
                result = (int)Math.Round(d);
                return true;
            }
            result = 0;
            return false;
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float result)
        {
            object value;
            double d;
            if (TryGet(dict, key, out value) && TryNumber(value, out d))
            {
                result = (float)d;
                return true;
            }
            result = 0f;
            return false;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result)
        {
            object value;
            if (TryGet(dict, key, out value) && value is string)
            {
                result = (string)value;
                return true;
            }
            result = null;
            return false;
        }

        /// <summary>A colour written as {"r":1,"g":0.5,"b":0,"a":1}; a missing a is 1.</summary>
        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color result)
        {
            object value;
            Dictionary<string, object> c;
            if (TryGet(dict, key, out value) && (c = value as Dictionary<string, object>) != null)
            {
                float r, g, b, a;
                c.TryGetFloat("r", out r);
                c.TryGetFloat("g", out g);
                c.TryGetFloat("b", out b);
                if (!c.TryGetFloat("a", out a))
                {
                    a = 1f;
                }
                result = new Color(r, g, b, a);
                return true;
            }
            result = new Color(0f, 0f, 0f, 0f);
            return false;
        }

        /// <summary>
        /// A new T loaded from the entry under key. On DataDictionary key is an entry key; on an
        /// entry's fields key may also be a field holding an entry key. Missing: null and false.
        /// </summary>
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T result)
            where T : IGDEData, new()
        {
            result = null;
            object value;
            if (!TryGet(dict, key, out value))
            {
                return false;
            }
            Dictionary<string, object> entry = value as Dictionary<string, object>;
            string entryKey = key;
            if (entry == null && value is string && dict != GDEDataManager.DataDictionary)
            {
                entryKey = (string)value;
                GDEDataManager.Get(entryKey, out entry);
            }
            if (entry == null)
            {
                return false;
            }
            T item = new T();
            item.LoadFromDict(entryKey, entry);
            result = item;
            return true;
        }

        /// <summary>Each entry key in the list field, resolved through DataDictionary.</summary>
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> result)
            where T : IGDEData, new()
        {
            object value;
            List<object> keys;
            if (!TryGet(dict, key, out value) || (keys = value as List<object>) == null)
            {
                result = null;
                return false;
            }
            result = new List<T>();
            foreach (object k in keys)
            {
                T item;
                if (GDEDataManager.DataDictionary.TryGetCustom(k as string, out item))
                {
                    result.Add(item);
                }
            }
            return true;
        }

        private static bool TryGet(Dictionary<string, object> dict, string key, out object value)
        {
            value = null;
            return dict != null && key != null && dict.TryGetValue(key, out value) && value != null;
        }

        private static bool TryNumber(object value, out double d)
        {
            if (value is int || value is float || value is double || value is long)
            {
                d = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            d = 0;
            return false;
        }
    }
}
