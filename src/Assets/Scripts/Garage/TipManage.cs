using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipManage : MonoBehaviour
{
    public static TipManage single;
    public Text tipText;
    public Transform hand;

    Action next;

    void Awake()
    {
        single = this;
    }

    public void ShowTip(string name, GameObject target, Action then, float delay)
    {
        DOVirtual.DelayedCall(delay, delegate
        {
            next = then;
            tipText.text = name;
            hand.position = target.transform.position;
            UITween.ShowTween("Tip");
        });
    }

    public void OnTipClick()
    {
        UITween.HideTween("Tip");
        Action then = next;
        next = null;
        then();
    }
}
