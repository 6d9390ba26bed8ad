// Replacement for DOTween (DG.Tweening), part of stubs/DOTween: the tweens the game calls, moved frame by frame
// on the engine stand-in's Engine.Tick, each ending on its exact end value and then calling OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Holds only five of DOTween's many eases; Unset falls to the default branch and so gives
    /// OutQuad, which is also DOTween's default ease.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }

    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        static Tween() { Engine.Tick += () => { foreach (Tween t in running.ToArray()) t.Step(); }; }

        readonly UnityEngine.Object target;
        readonly Action<float> apply;
        readonly float duration;
        float elapsed;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        internal Tween SetEaseType(Ease e) { ease = e; return this; }
        internal Tween SetOnComplete(TweenCallback c) { onComplete = c; return this; }

        void Step()
        {
            if (target == null) { running.Remove(this); return; }
            elapsed += Time.deltaTime;
            float t = duration <= 0 ? 1 : Mathf.Clamp(elapsed / duration, 0, 1);
            apply(Eased(t));
            if (t < 1) return;
            running.Remove(this);
            if (onComplete != null) onComplete();
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                default: return t * (2 - t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScaleY(this Transform target, float endValue, float duration)
        {
            // The start value is read when the tween is created, as in every shortcut here,
            // whereas DOTween reads it when the tween starts, normally on its first update.
            float from = target.localScale.y;
            return new Tween(target, duration, t => { Vector3 s = target.localScale; target.localScale = new Vector3(s.x, from + (endValue - from) * t, s.z); });
        }

        public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 from = target.sizeDelta;
            return new Tween(target, duration, t => target.sizeDelta = from + (endValue - from) * t);
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return new Tween(target, duration, t => target.localPosition = Vector3.Lerp(from, endValue, t));
        }

        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return new Tween(target, duration, t => { Color c = target.color; target.color = new Color(c.r, c.g, c.b, from + (endValue - from) * t); });
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween { tween.SetEaseType(ease); return tween; }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween { tween.SetOnComplete(action); return tween; }
    }
}
