using UnityEngine;
using DG.Tweening;

public class CarAnims : MonoBehaviour
{
    public CarEyes carEyes;
    public Transform body;
    public GameObject boostEffect;
    public float boostSpeed = 30f;

    Vector3 bodyPosition;

    void Awake()
    {
        bodyPosition = body.localPosition;
    }

    public void PlayBodyScale()
    {
        body.DOKill();
        body.localScale = Vector3.one;
        body.localPosition = bodyPosition;
        body.DOScale(new Vector3(1.1f, 0.9f, 1.1f), 0.15f).SetLoops(2, LoopType.Yoyo);
    }

    public void PlayBodyLeftRightWave()
    {
        DOTween.To(() => 0f, x => body.localEulerAngles = new Vector3(0f, 0f, Mathf.Sin(x * Mathf.PI * 4f) * 8f), 1f, 0.8f);
    }

    // the hop of setting off, then the boost
    public void StartDoBoost(float time)
    {
        body.DOKill();
        body.localScale = Vector3.one;
        body.localPosition = bodyPosition;
        body.DOLocalMove(bodyPosition + Vector3.up * 0.3f, time / 2f).SetLoops(2, LoopType.Yoyo);
        DoBoost(time);
    }

    public void DoBoost(float time)
    {
        RCCCarControllerV2 car = GetComponent<RCCCarControllerV2>();
        if (car != null)
        {
            car.speed += boostSpeed;
        }
        boostEffect.SetActive(true);
        DOTween.Kill(boostEffect);
        DOVirtual.DelayedCall(time, EndBoost, false).SetId(boostEffect);
    }

    void EndBoost()
    {
        boostEffect.SetActive(false);
    }
}
