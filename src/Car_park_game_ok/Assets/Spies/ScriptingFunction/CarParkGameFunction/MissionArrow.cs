using UnityEngine;
using UnityEngine.UI;

public class MissionArrow : MonoBehaviour
{
    public Transform lookTarget;
    public Image arrowImage;

    void Update()
    {
        if (lookTarget == null)
            return;
        Vector3 direction = lookTarget.position - transform.position;
        direction.y = 0;
        transform.rotation = Quaternion.LookRotation(direction);
    }

    public void ChangeColor(Color color)
    {
        arrowImage.color = color;
    }
}
