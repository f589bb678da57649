using UnityEngine;

public class CarBackCameraDeal : MonoBehaviour
{
    public bool useAngel;
    public float angle = 45;
}
