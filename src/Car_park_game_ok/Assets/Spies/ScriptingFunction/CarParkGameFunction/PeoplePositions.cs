using UnityEngine;

public class PeoplePositions : MonoBehaviour
{
}
