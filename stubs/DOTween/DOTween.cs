// Stand-in for DOTween (DG.Tweening): the tweens the game starts run over simulated time, once a frame after Update,
// end exactly at their target value and then call OnComplete; DOKill stops them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, OutQuad }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal TweenCallback onComplete;
        internal bool killed;

        internal abstract void Apply(float t);
    }

    public sealed class Tweener : Tween
    {
        readonly Action<float> setter;

        internal Tweener(UnityEngine.Object target, float from, float to, float duration, Action<float> set)
        {
            this.target = target;
            this.duration = duration;
            setter = t => set(from + (to - from) * t);
            TweenManager.Add(this);
        }

        internal override void Apply(float t) { setter(t); }
    }

    static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween tween)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.LateUpdate += Update;
            }
            tweens.Add(tween);
        }

        internal static void Kill(UnityEngine.Object target)
        {
            foreach (var tween in tweens.Where(t => ReferenceEquals(t.target, target)))
            {
                tween.killed = true;
            }
        }

        static void Update()
        {
            foreach (var tween in tweens.ToList())
            {
                if (tween.killed || tween.target == null)
                {
                    tween.killed = true;
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                float t = tween.duration <= 0 ? 1 : Mathf.Min(1, tween.elapsed / tween.duration);
                // Any ease other than Linear, Unset included, is applied here as the out-quad
                // curve t*(2-t); DOTween gives each Ease its own curve.
                tween.Apply(tween.ease == Ease.Linear ? t : t * (2 - t));
                if (t < 1)
                {
                    continue;
                }
                if (tween.loops < 0 || --tween.loops > 0)
                {
                    tween.elapsed = 0;
                    continue;
                }
                tween.killed = true;
                if (tween.onComplete != null)
                {
                    tween.onComplete();
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T SetLoops<T>(this T tween, int loops) where T : Tween
        {
            tween.loops = loops;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, target.localPosition.x, endValue, duration, v => target.localPosition = new Vector3(v, target.localPosition.y, target.localPosition.z));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, target.localPosition.y, endValue, duration, v => target.localPosition = new Vector3(target.localPosition.x, v, target.localPosition.z));
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, target.localScale.y, endValue, duration, v => target.localScale = new Vector3(target.localScale.x, v, target.localScale.z));
        }

        /// <summary>Turns the z angle by the difference (FastBeyond360 turns the whole way).</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = target.localEulerAngles;
            // The mode is ignored, and all three Euler angles are interpolated straight from their
            // current values, so going from 350 to 10 turns back through 340 degrees; DOTween's
            // Fast mode takes the shorter way.
            return new Tweener(target, 0, 1, duration, t => target.localEulerAngles = start + (endValue - start) * t);
        }

        /// <summary>
        /// complete is ignored and 0 is always returned; DOTween's DOKill completes the tweens
        /// first when complete is true and returns how many it killed.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            TweenManager.Kill(target);
            return 0;
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return new Tweener(target, target.color.a, endValue, duration, v => { Color c = target.color; c.a = v; target.color = c; });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return new Tweener(target, target.fillAmount, endValue, duration, v => target.fillAmount = v);
        }
    }
}
