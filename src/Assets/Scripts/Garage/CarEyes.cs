using UnityEngine;
using DG.Tweening;

public class CarEyes : MonoBehaviour
{
    public void PlayBlink()
    {
        transform.DOKill();
        transform.localScale = Vector3.one;
        transform.DOScale(new Vector3(1f, 0.1f, 1f), 0.08f).SetLoops(4, LoopType.Yoyo);
    }
}
