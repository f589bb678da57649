using UnityEngine;
using GameDataEditor;

public class InGameMission : MonoBehaviour
{
    public GameObject[] stars;
    public string[] missionInfos = { "Reach the station", "Beat the silver time", "Beat the gold time" };
    public bool[] completed = new bool[3];
    public float firstCameraKeepTime;

    public void InitData(GDELevelDataData data)
    {
        completed[0] = data.mission1Completed;
        completed[1] = data.mission2Completed;
        completed[2] = data.mission3Completed;
        FreashStars();
    }

    public Transform GetNearestTarget(Transform from, bool other)
    {
        Transform nearest = null;
        float best = float.MaxValue;
        foreach (GameObject point in GameObject.FindGameObjectsWithTag("MissionPoint"))
        {
            MessageTrigger trigger = point.GetComponent<MessageTrigger>();
            if (other && trigger != null && trigger.notificationName == "MissionComplete")
                continue;
            float distance = Vector3.Distance(from.position, point.transform.position);
            if (distance < best)
            {
                best = distance;
                nearest = point.transform;
            }
        }
        return nearest;
    }

    public void OpenStar(int index)
    {
        completed[index] = true;
    }

    public void CloseStar(int index)
    {
        completed[index] = false;
    }

    public string SucceedInfo(int index)
    {
        return missionInfos[index] + " - Completed!";
    }

    public string FailInfo(int index)
    {
        return missionInfos[index] + " - Failed!";
    }

    public void FreashStars()
    {
        for (int i = 0; i < stars.Length; i++)
            stars[i].SetActive(completed[i]);
    }
}
