using UnityEngine;

public class EasyTrafficSystem : MonoBehaviour
{
    public Vector3 oldCarPosition;
    public Vector3 oldCarAngle;
    public float recordInterval = 2;
    float timer;

    void Update()
    {
        RCCCarControllerV2 car = CarParkGameRule.single.userCar;
        timer += Time.deltaTime;
        if (car == null || timer < recordInterval)
            return;
        timer = 0;
        oldCarPosition = car.transform.position;
        oldCarAngle = new Vector3(0, car.transform.eulerAngles.y, 0);
    }
}
