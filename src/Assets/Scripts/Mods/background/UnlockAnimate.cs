using UnityEngine;
using DG.Tweening;

public class UnlockAnimate : MonoBehaviour
{
    public float strength = 10f;
    public float duration = 0.05f;

    public void shake()
    {
        transform.DOKill(true);
        transform.DOLocalMove(transform.localPosition + Vector3.right * strength, duration).SetLoops(6, LoopType.Yoyo).SetUpdate(true);
    }
}
