using UnityEngine;

public class GetOffBusNode : MonoBehaviour
{
}
