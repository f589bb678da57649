// Replacement for Realistic Car Controller's RCCCarControllerV2: plain kinematics from the input axes, no physics engine
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public float speed;
    public float maxspeed = 60f;
    public float acceleration = 30f;
    public float steerAngle = 60f;

    // speed in km/h, acceleration in km/h per second, steerAngle in degrees per second at full speed
    void Update()
    {
        if (!canControl)
        {
            speed = 0;
            return;
        }
        float throttle = CrossPlatformInputManager.GetAxis("Vertical");
        float steer = CrossPlatformInputManager.GetAxis("Horizontal");
        speed = Mathf.MoveTowards(speed, throttle * maxspeed, acceleration * Time.deltaTime);
        transform.eulerAngles += new Vector3(0, steer * steerAngle * speed / maxspeed * Time.deltaTime, 0);
        transform.position += transform.forward * (speed / 3.6f * Time.deltaTime);
    }
}
