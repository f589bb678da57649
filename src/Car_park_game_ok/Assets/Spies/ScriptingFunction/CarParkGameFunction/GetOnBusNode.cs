using UnityEngine;

public class GetOnBusNode : MonoBehaviour
{
}
