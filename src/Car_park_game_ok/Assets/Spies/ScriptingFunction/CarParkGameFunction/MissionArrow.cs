using UnityEngine;
using UnityEngine.UI;

public class MissionArrow : MonoBehaviour
{
    public Transform lookTarget;
    public Image arrowImage;
    public float turnSpeed = 360;

    void Update()
    {
        if (lookTarget == null)
            return;
        Vector3 direction = lookTarget.position - transform.position;
        direction.y = 0;
        if (direction != Vector3.zero)
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direction), turnSpeed * Time.deltaTime);
    }

    public void ChangeColor(Color color)
    {
        arrowImage.color = color;
    }
}
