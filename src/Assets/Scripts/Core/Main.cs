using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class Main : MonoBehaviour
{
    static Main sington;

    GDEUserDataData userData;

    public static Main Sington()
    {
        if (sington == null)
        {
            GameObject go = new GameObject("Main");
            DontDestroyOnLoad(go);
            GDEDataManager.Init("gde_data");
            sington = go.AddComponent<Main>();
        }
        return sington;
    }

    public GDEUserDataData GetUserData()
    {
        if (userData == null)
        {
            GetGameDate().TryGetCustom("User", out userData);
        }
        return userData;
    }

    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }

    public List<string> GetKeysBySchema(string schema)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(schema, out keys);
        return keys;
    }

    // key-backed, so the level after the last one only keeps its flag
    public GDELevelDataData GetNowLevelData(int level)
    {
        GDELevelDataData data = new GDELevelDataData();
        data.LoadFromDict("Level" + level, null);
        return data;
    }
}
