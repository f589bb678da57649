using UnityEngine;

public class MessageTrigger : MonoBehaviour
{
    public string notificationName = "TriggerCheckPoint";
    public RandomObjectInHand randomObject;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            NotificationCenter.DefaultCenter.PostNotification(this, notificationName);
    }
}
