using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDECarData : IGDEData
    {
        public string toshow { get { return GDEDataManager.GetString(_key, "toshow"); } }
        public string buycarkeykey { get { return GDEDataManager.GetString(_key, "buycarkeykey"); } }
        public string buycarneedrealmoney { get { return GDEDataManager.GetString(_key, "buycarneedrealmoney"); } }
        public string fullUpdatekey { get { return GDEDataManager.GetString(_key, "fullUpdatekey"); } }
        public int upDateMoney { get { return GDEDataManager.GetInt(_key, "upDateMoney"); } }
        public int money { get { return GDEDataManager.GetInt(_key, "money"); } }
        public int number { get { return GDEDataManager.GetInt(_key, "number"); } }
        public float speed { get { return GDEDataManager.GetFloat(_key, "speed"); } }
        public float speedAdd { get { return GDEDataManager.GetFloat(_key, "speedAdd"); } }
        public float handl { get { return GDEDataManager.GetFloat(_key, "handl"); } }
        public float handlAdd { get { return GDEDataManager.GetFloat(_key, "handlAdd"); } }
        public List<GDEItemData> paint_list { get { return Items("paint_list"); } }
        public List<GDEItemData> wheel_list { get { return Items("wheel_list"); } }

        public bool isunlcok
        {
            get { return GDEDataManager.GetBool(_key, "isunlcok"); }
            set { GDEDataManager.SetBool(_key, "isunlcok", value); }
        }

        public bool showNewCarFlag
        {
            get { return GDEDataManager.GetBool(_key, "showNewCarFlag"); }
            set { GDEDataManager.SetBool(_key, "showNewCarFlag", value); }
        }

        public int nowLevel
        {
            get { return GDEDataManager.GetInt(_key, "nowLevel"); }
            set { GDEDataManager.SetInt(_key, "nowLevel", value); }
        }

        public GDEItemData nowpaint
        {
            get { return Item("nowpaint"); }
            set { GDEDataManager.SetString(_key, "nowpaint", value.Key); }
        }

        public GDEItemData nowwheel
        {
            get { return Item("nowwheel"); }
            set { GDEDataManager.SetString(_key, "nowwheel", value.Key); }
        }

        public GDEItemData temppaint
        {
            get { return Item("temppaint"); }
            set { GDEDataManager.SetString(_key, "temppaint", value.Key); }
        }

        public GDEItemData tempwheel
        {
            get { return Item("tempwheel"); }
            set { GDEDataManager.SetString(_key, "tempwheel", value.Key); }
        }

        static GDEItemData Of(string key)
        {
            GDEItemData item = new GDEItemData();
            item.LoadFromDict(key, null);
            return item;
        }

        GDEItemData Item(string field)
        {
            return Of(GDEDataManager.GetString(_key, field));
        }

        List<GDEItemData> Items(string field)
        {
            return GDEDataManager.GetStringList(_key, field).ConvertAll(Of);
        }
    }
}
