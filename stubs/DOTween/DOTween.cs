// Stand-in for DOTween's static API (DG.Tweening DOTween, DOVirtual, TweenSettingsExtensions) and its hidden
// updater component (DOTween library, not available here). Tweens advance on the engine's simulated time.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static bool defaultTimeScaleIndependent;
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent driver;

        static DOTween()
        {
            StandIn.Player.Resetting += Clear;
        }

        private static void Clear()
        {
            foreach (var t in tweens)
            {
                t.active = false;
            }
            tweens.Clear();
            driver = null;
            defaultTimeScaleIndependent = false;
        }

        internal static void Add(Tween t)
        {
            if (driver == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        internal static void Tick(float dt, float unscaledDt)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active)
                {
                    continue;
                }
                if (t.TargetGone())
                {
                    t.active = false;
                    continue;
                }
                t.Tick((t.independentUpdate ? unscaledDt : dt) * t.timeScale);
            }
            tweens.RemoveAll(t => !t.active);
        }

        internal static TweenerCore<T, T, TOptions> Make<T, TOptions>(object target, DOGetter<T> getter, DOSetter<T> setter,
            T endValue, float duration, Func<T, T, float, T> lerp) where TOptions : struct
        {
            return new TweenerCore<T, T, TOptions>
            {
                target = target, getter = getter, setter = setter, endValue = endValue, duration = duration, lerp = lerp
            };
        }

        internal static float Lerp(float a, float b, float k)
        {
            return a + (b - a) * k;
        }

        internal static Color Lerp(Color a, Color b, float k)
        {
            return a + (b - a) * k;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue,
            float duration)
        {
            return Make<float, FloatOptions>(null, getter, setter, endValue, duration, Lerp);
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return To(() => startValue, setter, endValue, duration);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>
        /// In this stub Kill matches tweens by target only, through Equals, unlike DOTween, which
        /// also kills tweens whose id equals targetOrId; with complete true each match first jumps
        /// to its end, and the count covers active matches only.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int killed = 0;
            foreach (var t in tweens.ToArray())
            {
                if (t.active && Equals(t.target, targetOrId))
                {
                    t.Kill(complete);
                    killed++;
                }
            }
            return killed;
        }

        /// <summary>
        /// This stub leaves the body empty, unlike DOTween, which presizes its pools of tweeners
        /// and sequences here.
        /// </summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, DOSetter<float> onVirtualUpdate)
        {
            return DOTween.To(onVirtualUpdate, from, to, duration);
        }

        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence();
            s.delay = delay;
            s.independentUpdate = ignoreTimeScale;
            s.onComplete = callback;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// In this stub period is dropped, while DOTween uses it for elastic and flash eases;
        /// overshoot is kept, and Flash reads it as its flash count.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease, float overshoot = 1.70158f, float period = 0f) where T : Tween
        {
            t.ease = ease;
            t.overshoot = overshoot;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}

namespace DG.Tweening.Core
{
    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Tick(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}
