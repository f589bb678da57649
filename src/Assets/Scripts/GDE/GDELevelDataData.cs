namespace GameDataEditor
{
    public class GDELevelDataData : IGDEData
    {
        public float Time { get { return GDEDataManager.GetFloat(_key, "Time"); } }
        public float g1st { get { return GDEDataManager.GetFloat(_key, "g1st"); } }
        public float g2st { get { return GDEDataManager.GetFloat(_key, "g2st"); } }
        public float g3st { get { return GDEDataManager.GetFloat(_key, "g3st"); } }
        public int money { get { return GDEDataManager.GetInt(_key, "money"); } }
        public int exmoney { get { return GDEDataManager.GetInt(_key, "exmoney"); } }

        public bool mission1Completed
        {
            get { return GDEDataManager.GetBool(_key, "mission1Completed"); }
            set { GDEDataManager.SetBool(_key, "mission1Completed", value); }
        }

        public bool mission2Completed
        {
            get { return GDEDataManager.GetBool(_key, "mission2Completed"); }
            set { GDEDataManager.SetBool(_key, "mission2Completed", value); }
        }

        public bool mission3Completed
        {
            get { return GDEDataManager.GetBool(_key, "mission3Completed"); }
            set { GDEDataManager.SetBool(_key, "mission3Completed", value); }
        }

        public int nowStars
        {
            get { return GDEDataManager.GetInt(_key, "nowStars"); }
            set { GDEDataManager.SetInt(_key, "nowStars", value); }
        }

        public bool isunlcok
        {
            get { return GDEDataManager.GetBool(_key, "isunlcok"); }
            set { GDEDataManager.SetBool(_key, "isunlcok", value); }
        }
    }
}
