using UnityEngine;

public class SetCarPositionNode : MonoBehaviour
{
}
