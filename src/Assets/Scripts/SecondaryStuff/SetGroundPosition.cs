/*
 * Drops this object onto the highest ground surface near it, on Awake, on Start, on demand, or
 * after delayTime seconds. SetTOGround chooses immediate or delayed execution, and
 * SetToGroundPosiiton moves the object. The static GetGroundPosition finds the surface by raycast.
 */
using UnityEngine;
using DG.Tweening;

class SetGroundPosition : MonoBehaviour
{
    public LayerMask groundLayer;

    public bool setTOGroundInAwake = false;

    public bool setTOGroundStart = false;

    public float delayTime = 0;

    public int groundDetectOffset = 1;

    public float upOffset = 0.05f;

    public Vector3 groundPosiiton = Vector3.zero;

    private void Awake()
    {
        if (setTOGroundInAwake)
        {
            SetTOGround();
        }
    }

    private void Start()
    {
        if (setTOGroundStart)
        {
            SetTOGround();
        }
    }

    [ContextMenu("SetTOGround")]
    public void SetTOGround()
    {
        if (delayTime > 0 && Application.isPlaying)
        {
            DOVirtual.DelayedCall(delayTime, () => SetToGroundPosiiton(gameObject, upOffset));
        }
        else
        {
            SetToGroundPosiiton(gameObject, upOffset);
        }
    }

    void SetToGroundPosiiton(GameObject targetObject, float targetUpOffset)
    {
        // The object is inactive during the raycast, which keeps its own colliders out of the
        // hits; this also fires OnDisable and OnEnable on its components.
        targetObject.SetActive(false);
        groundPosiiton = GetGroundPosition(targetObject.transform.position) + targetUpOffset * Vector3.up;
        targetObject.transform.position = groundPosiiton;
        targetObject.SetActive(true);
    }

    public Vector3 GetGroundPosition(Vector3 sourcePosition)
    {
        return GetGroundPosition(sourcePosition, groundDetectOffset, groundLayer);
    }

    public static Vector3 GetGroundPosition(Vector3 sourcePosition, float detectOffset, int layerMask)
    {
        Vector3 groundPosiiton = sourcePosition - Vector3.up * detectOffset;

        //必须使用ray，collider.closetset会改变物体角度
        RaycastHit[] hits = Physics.RaycastAll(sourcePosition + Vector3.up * detectOffset, -Vector3.up, detectOffset * 2, layerMask);
        // The ray spans detectOffset above to detectOffset below the source, and the highest hit
        // wins. For example, source y 5, offset 1 and hits at 4.5 and 5.2 give 5.2; with no hits
        // the result is y 4. Triggers count only if their name contains Ground.
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].collider.isTrigger && !hits[i].collider.name.Contains("Ground"))
            {
                continue;
            }

            if (hits[i].point.y > groundPosiiton.y)
            {
                groundPosiiton = hits[i].point;
            }
        }

        return groundPosiiton;
    }
}
