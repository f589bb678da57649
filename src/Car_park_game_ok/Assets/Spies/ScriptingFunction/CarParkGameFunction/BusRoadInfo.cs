using UnityEngine;

public class BusRoadInfo : MonoBehaviour
{
    public int totalMissionPeopleCount;
}
