/*
 * On Start, moves this object to the scene top level, since the root transform has no parent.
 */
using UnityEngine;

public class SetParent : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        Init();
    }

    void Init()
    {
        transform.parent = transform.root.parent;
    }
}
