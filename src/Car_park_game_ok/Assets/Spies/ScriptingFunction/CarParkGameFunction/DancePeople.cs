using UnityEngine;

public class DancePeople : MonoBehaviour
{
}
