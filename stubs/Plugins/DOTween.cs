// Replacement for DOTween (DG.Tweening): tweens run on the engine stand-in's frame loop (linear ease)
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        internal object target, id;
        internal float duration, delay, time;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool unscaled, started;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        public Tween SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart) { this.loops = loops; this.loopType = loopType; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween SetId(object id) { this.id = id; return this; }

        public void Kill(bool complete = false)
        {
            if (complete && loops >= 0 && DOTween.tweens.Contains(this))
            {
                time = delay + duration * loops;
                DOTween.Advance(this, 0);
            }
            DOTween.tweens.Remove(this);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Host.frameEnd += Update;
            Host.reset += tweens.Clear;
        }

        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) { return Make(null, getter, setter, endValue, duration, Mathf.Lerp); }

        public static void Kill(object idOrTarget, bool complete = false)
        {
            foreach (Tween t in tweens.ToArray())
                if (Equals(t.id, idOrTarget) || Equals(t.target, idOrTarget))
                    t.Kill(complete);
        }

        internal static Tween Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            T start = default(T);
            Tween t = new Tween { target = target, duration = duration, begin = () => start = getter(), apply = k => setter(lerp(start, endValue, k)) };
            tweens.Add(t);
            return t;
        }

        static void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!tweens.Contains(t))
                    continue;
                if (t.target is UnityEngine.Object o && o == null)
                    tweens.Remove(t);
                else
                    Advance(t, t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }

        internal static void Advance(Tween t, float dt)
        {
            t.time += dt;
            float p = t.time - t.delay;
            if (p < 0)
                return;
            if (!t.started)
            {
                t.started = true;
                t.begin?.Invoke();
            }
            bool done = t.loops >= 0 && p >= t.duration * t.loops - 1e-4f;
            int n = done ? t.loops - 1 : t.duration > 0 ? (int)(p / t.duration) : 0;
            float k = done || t.duration <= 0 ? 1 : p / t.duration - n;
            if (t.loopType == LoopType.Yoyo && n % 2 == 1)
                k = 1 - k;
            t.apply?.Invoke(k);
            if (done)
            {
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Tween t = new Tween { duration = delay, unscaled = ignoreTimeScale, onComplete = callback };
            DOTween.tweens.Add(t);
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration) { return DOTween.Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.Lerp); }
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration) { return DOTween.Make(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, LerpAngles); }
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) { return DOTween.Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.Lerp); }
        public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration) { return DOTween.Make(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Vector2.Lerp); }
        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) { return DOTween.Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Vector2.Lerp); }
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration) { return DOTween.Make(target, () => target.alpha, v => target.alpha = v, endValue, duration, Mathf.Lerp); }
        public static Tween DOColor(this Material target, Color endValue, string property, float duration) { return DOTween.Make(target, () => target.GetColor(property), v => target.SetColor(property, v), endValue, duration, Color.Lerp); }
        public static void DOKill(this Component target, bool complete = false) { DOTween.Kill(target, complete); }
        public static void DOKill(this Material target, bool complete = false) { DOTween.Kill(target, complete); }

        // shortest way round for each euler angle
        static Vector3 LerpAngles(Vector3 a, Vector3 b, float k)
        {
            Vector3 d = b - a;
            return a + new Vector3(Wrap(d.x), Wrap(d.y), Wrap(d.z)) * k;
        }

        static float Wrap(float d) { return ((d % 360 + 540) % 360) - 180; }
    }
}

namespace DG.Tweening.Core
{
    public class DOTweenSettings : ScriptableObject { }
}
