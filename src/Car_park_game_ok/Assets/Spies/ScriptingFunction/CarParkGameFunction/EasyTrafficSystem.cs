using UnityEngine;

public class EasyTrafficSystem : MonoBehaviour
{
    public Vector3 oldCarPosition;
    public Vector3 oldCarAngle;
    public float recordInterval = 2;
    float timer = float.MaxValue;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer < recordInterval)
            return;
        timer = 0;
        Transform car = CarParkGameRule.single.userCar.transform;
        oldCarPosition = car.position;
        oldCarAngle = new Vector3(0, car.eulerAngles.y, 0);
    }
}
