namespace GameDataEditor
{
    public class GDEUserDataData : IGDEData
    {
        public int money
        {
            get { return GDEDataManager.GetInt(_key, "money"); }
            set { GDEDataManager.SetInt(_key, "money", value); }
        }

        public string nowScene
        {
            get { return GDEDataManager.GetString(_key, "nowScene"); }
            set { GDEDataManager.SetString(_key, "nowScene", value); }
        }

        public string nowcar
        {
            get { return GDEDataManager.GetString(_key, "nowcar"); }
            set { GDEDataManager.SetString(_key, "nowcar", value); }
        }

        public int nowlevel
        {
            get { return GDEDataManager.GetInt(_key, "nowlevel"); }
            set { GDEDataManager.SetInt(_key, "nowlevel", value); }
        }

        public int nowStars
        {
            get { return GDEDataManager.GetInt(_key, "nowStars"); }
            set { GDEDataManager.SetInt(_key, "nowStars", value); }
        }

        public int FreeModeUnockStarNumber
        {
            get { return GDEDataManager.GetInt(_key, "FreeModeUnockStarNumber"); }
        }

        public int freeModeCheckPointReward
        {
            get { return GDEDataManager.GetInt(_key, "freeModeCheckPointReward"); }
        }

        public int forbiddenSkipLevelCount
        {
            get { return GDEDataManager.GetInt(_key, "forbiddenSkipLevelCount"); }
        }

        public float gameOil
        {
            get { return GDEDataManager.GetFloat(_key, "gameOil"); }
            set { GDEDataManager.SetFloat(_key, "gameOil", value); }
        }
    }
}
