using UnityEngine;

namespace GameDataEditor
{
    public class GDEItemData : IGDEData
    {
        public int money { get { return GDEDataManager.GetInt(_key, "money"); } }
        public Color paintcolor { get { return GDEDataManager.GetColor(_key, "paintcolor"); } }
        public string icon { get { return GDEDataManager.GetString(_key, "icon"); } }

        public bool isunlcok
        {
            get { return GDEDataManager.GetBool(_key, "isunlcok"); }
            set { GDEDataManager.SetBool(_key, "isunlcok", value); }
        }
    }
}
