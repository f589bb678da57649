/*
 * On each enable, tweens the main camera's local position to targetPosition over 0.5 s; the
 * context menu stores the current camera position as the target.
 */
using UnityEngine;
using DG.Tweening;

public class ShowCarCameraInfo : MonoBehaviour {
    public Vector3 targetPosition;

	// Use this for initialization
	void Start () {

	}

    void OnEnable()
    {
        Camera.main.transform.DOLocalMove(targetPosition, 0.5f);
    }

    [ContextMenu("ReadTarget")]
    void ReadTargetCamera()
    {
        targetPosition = Camera.main.transform.localPosition;
    }
}
