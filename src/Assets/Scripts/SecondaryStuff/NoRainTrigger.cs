/*
 * Stops the rain through sceneChanger while a collider named ParkCube is inside this trigger, and
 * starts it again when that collider leaves.
 */
using UnityEngine;

public class NoRainTrigger : MonoBehaviour {
    public SceneChanger sceneChanger;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")//公园中无雨
        {
            sceneChanger.StopRain();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")//公园中无雨
        {
            sceneChanger.StartRain();
        }
    }
}
