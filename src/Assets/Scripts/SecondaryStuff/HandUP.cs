/*
 * Sets HandUpFlag back to true when an object tagged Player leaves this trigger; entering does
 * nothing.
 */
using UnityEngine;

public class HandUP : MonoBehaviour {
    public DancePeople[] person;
    public bool HandUpFlag = true;
    public GetOnBusNode getOnBusNode;
    public int aa;

    void OnTriggerEnter(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            HandUpFlag = true;
        }
    }
}
