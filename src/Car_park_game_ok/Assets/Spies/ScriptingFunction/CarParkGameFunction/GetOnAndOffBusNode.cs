using UnityEngine;

public class GetOnAndOffBusNode : MonoBehaviour
{
}
