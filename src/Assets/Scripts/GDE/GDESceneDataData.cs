namespace GameDataEditor
{
    public class GDESceneDataData : IGDEData
    {
        public string viewImage { get { return GDEDataManager.GetString(_key, "viewImage"); } }
        public int money { get { return GDEDataManager.GetInt(_key, "money"); } }
        public string usd { get { return GDEDataManager.GetString(_key, "usd"); } }
        public string sceneShowName { get { return GDEDataManager.GetString(_key, "sceneShowName"); } }
        public string info { get { return GDEDataManager.GetString(_key, "info"); } }
        public string paykey { get { return GDEDataManager.GetString(_key, "paykey"); } }

        public bool isunlcok
        {
            get { return GDEDataManager.GetBool(_key, "isunlcok"); }
            set { GDEDataManager.SetBool(_key, "isunlcok", value); }
        }
    }
}
