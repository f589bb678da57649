using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class TLJHear : MonoBehaviour {

	// Use this for initialization
    private float nowangel;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Eases toward ±10 degrees from the horizontal axis at 50 degrees per second, so 0 to 10
        // takes 0.2 s.
        nowangel = Mathf.MoveTowards(nowangel, CrossPlatformInputManager.GetAxis("Horizontal") * 10, 50 * Time.deltaTime);
        this.transform.localEulerAngles = new Vector3(-90, nowangel, 0);
	}
}
