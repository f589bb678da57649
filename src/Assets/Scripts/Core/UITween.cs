using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class UITween : MonoBehaviour
{
    public enum TweenState
    {
        Hide,
        Show,
        Target
    }

    public string tweenName;
    public TweenState state;
    public Vector2 hidePosition;
    public Vector2 showPosition;
    public Vector2 targetPosition;
    public float duration = 0.3f;

    static Dictionary<string, List<UITween>> tweens = new Dictionary<string, List<UITween>>();

    void Awake()
    {
        if (!tweens.ContainsKey(tweenName))
        {
            tweens[tweenName] = new List<UITween>();
        }
        tweens[tweenName].Add(this);
        Jump(state);
    }

    static void ForEach(string name, System.Action<UITween> action)
    {
        List<UITween> list;
        if (tweens.TryGetValue(name, out list))
        {
            list.RemoveAll(t => t == null);
            foreach (UITween t in list.ToArray())
            {
                action(t);
            }
        }
    }

    public static void ShowTween(string name)
    {
        ForEach(name, t => t.Play(TweenState.Show));
    }

    public static void HideTween(string name)
    {
        ForEach(name, t => t.Play(TweenState.Hide));
    }

    public static void SetTweenShow(string name)
    {
        ForEach(name, t => t.Jump(TweenState.Show));
    }

    public static void SetTweenHide(string name)
    {
        ForEach(name, t => t.Jump(TweenState.Hide));
    }

    public static void SetTweenTarget(string name)
    {
        ForEach(name, t => t.Jump(TweenState.Target));
    }

    public void Show()
    {
        Play(TweenState.Show);
    }

    public void SetShow()
    {
        Jump(TweenState.Show);
    }

    Vector2 PositionOf(TweenState s)
    {
        return s == TweenState.Show ? showPosition : s == TweenState.Hide ? hidePosition : targetPosition;
    }

    void Play(TweenState s)
    {
        state = s;
        RectTransform rect = GetComponent<RectTransform>();
        rect.DOKill();
        rect.DOAnchorPos(PositionOf(s), duration).SetUpdate(true);
    }

    void Jump(TweenState s)
    {
        state = s;
        GetComponent<RectTransform>().DOKill();
        GetComponent<RectTransform>().anchoredPosition = PositionOf(s);
    }
}
