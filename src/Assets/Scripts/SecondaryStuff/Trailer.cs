/*
 * On Start, sets the rigidbody's center of mass at center, makes it kinematic and restores the
 * saved local pose. After 0.5 s it detaches to the scene top level, keeping its world position.
 * SaveData records the current local pose.
 */
using UnityEngine;

public class Trailer : MonoBehaviour
{
    public Transform center;
    public Vector3 pos;
    public Vector3 angle;
    // Use this for initialization

    void Start()
    {
        GetComponent<Rigidbody>().centerOfMass = center.localPosition;

        GetComponent<Rigidbody>().isKinematic = true;

        transform.localPosition = pos;

        transform.localEulerAngles = angle;

        Invoke("Init", 0.5f);
    }

    void Init()
    {
        transform.SetParent(transform.root.parent, true);
    }

    public void Connect()
    {

    }

    [ContextMenu("SaveData")]
    void SaveData()
    {
        pos = transform.localPosition;
        angle = transform.localEulerAngles;

    }
}
