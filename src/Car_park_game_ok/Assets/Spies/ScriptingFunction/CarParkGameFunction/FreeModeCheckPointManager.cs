using UnityEngine;

public class FreeModeCheckPointManager : MonoBehaviour
{
    public static FreeModeCheckPointManager single;
    public Transform[] spawnPoints;
    public int triggerInCount;
    const string spawnKey = "CarSpwanPointIndex";

    void Awake()
    {
        single = this;
    }

    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "TriggerCheckPoint");
    }

    void TriggerCheckPoint()
    {
        triggerInCount++;
    }

    public Transform GetTargetSpawnPoint()
    {
        return spawnPoints[PlayerPrefs.GetInt(spawnKey, 0)];
    }

    public static void SaveCarSpwanPointIndex()
    {
        if (single == null)
            return;
        Vector3 car = CarParkGameRule.single.userCar.transform.position;
        int nearest = 0;
        for (int i = 1; i < single.spawnPoints.Length; i++)
        {
            if (Vector3.Distance(car, single.spawnPoints[i].position) < Vector3.Distance(car, single.spawnPoints[nearest].position))
                nearest = i;
        }
        PlayerPrefs.SetInt(spawnKey, nearest);
    }
}
