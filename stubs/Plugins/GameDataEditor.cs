// Replacement for the Game Data Editor runtime (GameDataEditor): JSON data file in Resources, changes kept in PlayerPrefs
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public class IGDEData
    {
        protected string _key;
        public string Key { get { return _key; } }

        public virtual void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            _key = key;
        }
    }

    public static class GDEDataManager
    {
        public static Dictionary<string, object> DataDictionary;

        public static bool Init(string dataFilePath)
        {
            TextAsset asset = Resources.Load<TextAsset>(dataFilePath);
            if (asset == null)
                return false;
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
                DataDictionary = (Dictionary<string, object>)Plain(doc.RootElement);
            return true;
        }

        static object Plain(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Plain(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Plain).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt32(out int i) ? i : (object)e.GetSingle();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = DataDictionary.Where(p => Field(p.Key, "_gdeSchema") as string == schema).Select(p => p.Key).ToList();
            return keys.Count > 0;
        }

        static object Field(string key, string field)
        {
            ((Dictionary<string, object>)DataDictionary[key]).TryGetValue(field, out object v);
            return v;
        }

        static string Pref(string key, string field) { return key + "_" + field; }

        public static int GetInt(string key, string field)
        {
            return PlayerPrefs.HasKey(Pref(key, field)) ? PlayerPrefs.GetInt(Pref(key, field)) : System.Convert.ToInt32(Field(key, field));
        }

        public static void SetInt(string key, string field, int value) { PlayerPrefs.SetInt(Pref(key, field), value); }

        public static float GetFloat(string key, string field)
        {
            return PlayerPrefs.HasKey(Pref(key, field)) ? PlayerPrefs.GetFloat(Pref(key, field)) : System.Convert.ToSingle(Field(key, field));
        }

        public static void SetFloat(string key, string field, float value) { PlayerPrefs.SetFloat(Pref(key, field), value); }

        public static bool GetBool(string key, string field)
        {
            return PlayerPrefs.HasKey(Pref(key, field)) ? PlayerPrefs.GetInt(Pref(key, field)) != 0 : System.Convert.ToBoolean(Field(key, field));
        }

        public static void SetBool(string key, string field, bool value) { PlayerPrefs.SetInt(Pref(key, field), value ? 1 : 0); }

        public static string GetString(string key, string field)
        {
            return PlayerPrefs.HasKey(Pref(key, field)) ? PlayerPrefs.GetString(Pref(key, field)) : (string)Field(key, field);
        }

        public static void SetString(string key, string field, string value) { PlayerPrefs.SetString(Pref(key, field), value); }

        public static List<string> GetStringList(string key, string field)
        {
            return ((List<object>)Field(key, field)).Cast<string>().ToList();
        }

        // "#RRGGBB" or "#RRGGBBAA"
        public static Color GetColor(string key, string field)
        {
            string s = ((string)Field(key, field)).TrimStart('#');
            float[] c = { 1, 1, 1, 1 };
            for (int i = 0; i < s.Length / 2; i++)
                c[i] = int.Parse(s.Substring(i * 2, 2), NumberStyles.HexNumber) / 255f;
            return new Color(c[0], c[1], c[2], c[3]);
        }
    }

    public static class GDEExtensionMethods
    {
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T data) where T : IGDEData, new()
        {
            data = null;
            if (!dict.TryGetValue(key, out object v))
                return false;
            data = new T();
            data.LoadFromDict(key, (Dictionary<string, object>)v);
            return true;
        }
    }
}
