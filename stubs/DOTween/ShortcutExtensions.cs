// Stand-in for DOTween's shortcut extension methods on engine and UI components (DOTween library, not available here).
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        internal static Tweener FloatTween(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return DOTween.Make<float, FloatOptions>(target, getter, setter, endValue, duration, DOTween.Lerp);
        }

        internal static Tweener VectorTween(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue,
            float duration)
        {
            return DOTween.Make<Vector3, VectorOptions>(target, getter, setter, endValue, duration, Vector3.LerpUnclamped);
        }

        internal static Tweener ColorTween(object target, DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return DOTween.Make<Color, ColorOptions>(target, getter, setter, endValue, duration, DOTween.Lerp);
        }

        private static Color WithAlpha(Color c, float a)
        {
            c.a = a;
            return c;
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return VectorTween(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return FloatTween(target, () => target.position.x, x =>
            {
                var p = target.position;
                p.x = x;
                target.position = p;
            }, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return VectorTween(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue),
                duration);
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10,
            float elasticity = 1f)
        {
            // Swings around the start scale, fading out, and ends on it.
            var t = DOTween.Make<Vector3, VectorOptions>(target, () => target.localScale, v => target.localScale = v, punch,
                duration, (start, p, k) =>
                {
                    // In this stub the punch is a sine damped linearly to zero, with vibrato
                    // counting half-swings and elasticity scaling only the backward ones, while
                    // DOTween builds it from keyframes; with vibrato 10 at k = 0.05 the sine is
                    // sin(π/2) = 1, damped to 0.95, so the scale sits at start plus 0.95 of punch.
                    float swing = MathF.Sin(k * MathF.PI * vibrato) * (1f - k);
                    return start + p * (swing < 0f ? swing * elasticity : swing);
                });
            t.ease = Ease.Linear;
            return t;
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return FloatTween(target, () => target.orthographicSize, v => target.orthographicSize = v, endValue, duration);
        }

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            return FloatTween(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return ColorTween(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return FloatTween(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return FloatTween(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return ColorTween(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return FloatTween(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return FloatTween(target, () => target.alpha, v => target.alpha = v, endValue, duration);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
