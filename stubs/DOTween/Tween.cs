// Stand-in for DOTween's tween types (DG.Tweening Tween, Tweener, Sequence, Ease; DG.Tweening.Core TweenerCore;
// DG.Tweening.Plugins.Options) (DOTween library, not available here).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only eleven of DOTween's eases exist in this stub, and their numbers differ from DOTween's
    /// (OutQuad is 2 here), so an ease stored as a number does not carry over.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        OutQuad,
        OutCubic,
        OutQuart,
        OutQuint,
        InExpo,
        InOutExpo,
        InBack,
        OutBack,
        Flash
    }

    public abstract class Tween
    {
        public float timeScale = 1f;
        public TweenCallback onComplete;
        public TweenCallback onUpdate;
        public TweenCallback onStart;
        public bool active = true;
        public bool playedOnce;
        public float position;

        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal bool autoKill = true;
        internal bool independentUpdate = DOTween.defaultTimeScaleIndependent;
        internal Ease ease = Ease.OutQuad;
        internal float overshoot = 1.70158f;
        private bool playing = true;
        private bool backwards;
        private bool complete;
        private float elapsed;
        private float delayElapsed;
        private int completedLoops;

        internal Tween()
        {
            DOTween.Add(this);
        }

        private float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal virtual void Startup()
        {
        }

        internal abstract void Render(float seconds);

        internal virtual bool TargetGone()
        {
            return target is UnityEngine.Object o && o == null;
        }

        internal void Tick(float dt)
        {
            if (!playing)
            {
                return;
            }
            if (!backwards && delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay)
                {
                    return;
                }
                dt = delayElapsed - delay;
            }
            Begin();
            elapsed = backwards ? Math.Max(0f, elapsed - dt) : Math.Min(FullDuration, elapsed + dt);
            Goto(elapsed);
            onUpdate?.Invoke();
            if (active && playing && (backwards ? elapsed <= 0f : elapsed >= FullDuration))
            {
                playing = false;
                if (!backwards)
                {
                    Finish();
                }
            }
        }

        internal void RenderNested(float seconds)
        {
            seconds -= delay;
            if (seconds < 0f && !playedOnce)
            {
                return;
            }
            Begin();
            Goto(Math.Clamp(seconds, 0f, duration * Math.Max(1, loops)));
        }

        private void Begin()
        {
            if (playedOnce)
            {
                return;
            }
            playedOnce = true;
            Startup();
            onStart?.Invoke();
        }

        private void Finish()
        {
            complete = true;
            onComplete?.Invoke();
            if (autoKill && complete)
            {
                active = false;
            }
        }

        private void Goto(float e)
        {
            completedLoops = duration > 0f ? (int)(e / duration) : loops;
            position = e - completedLoops * duration;
            if (loops >= 0 && completedLoops >= loops)
            {
                completedLoops = loops;
                position = duration;
            }
            Render(position);
        }

        internal void PlayBackwards()
        {
            if (active)
            {
                backwards = playing = true;
                complete = false;
            }
        }

        public void Kill(bool complete = false)
        {
            if (complete)
            {
                Complete();
            }
            active = false;
        }

        public void Complete()
        {
            if (!active || complete || loops < 0)
            {
                return;
            }
            Begin();
            delayElapsed = delay;
            backwards = playing = false;
            elapsed = FullDuration;
            Goto(elapsed);
            Finish();
        }

        /// <summary>
        /// In this stub Restart takes no arguments, while DOTween's Restart takes whether to
        /// include the delay and a new delay; here the delay always replays, because delayElapsed
        /// is reset to zero.
        /// </summary>
        public void Restart()
        {
            if (!active)
            {
                return;
            }
            if (playedOnce)
            {
                Goto(0f);
            }
            elapsed = delayElapsed = 0f;
            playedOnce = complete = backwards = false;
            playing = true;
        }

        public void Play()
        {
            playing = active && !complete;
        }

        public void Pause()
        {
            playing = false;
        }

        public bool IsPlaying()
        {
            return active && playing;
        }

        public bool IsComplete()
        {
            return active && complete;
        }

        public int CompletedLoops()
        {
            return completedLoops;
        }

        public float Duration(bool includeLoops = true)
        {
            return includeLoops ? FullDuration : duration;
        }
    }

    public abstract class Tweener : Tween
    {
        internal abstract void Apply(float k);

        internal override void Render(float seconds)
        {
            Apply(Evaluate(duration > 0f ? seconds / duration : 1f));
        }

        private float Evaluate(float t)
        {
            float s = overshoot;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutCubic: return 1f - MathF.Pow(1f - t, 3f);
                case Ease.OutQuart: return 1f - MathF.Pow(1f - t, 4f);
                case Ease.OutQuint: return 1f - MathF.Pow(1f - t, 5f);
                case Ease.InExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f)
                    {
                        return t;
                    }
                    return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : 1f - MathF.Pow(2f, 10f - 20f * t) / 2f;
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.Flash:
                    // Overshoot is the number of flashes: a triangle wave to the end value and back.
                    float x = t * Math.Max(1, (int)MathF.Round(s));
                    int k = (int)x;
                    return k % 2 == 0 ? x - k : 1f - (x - k);
                default: return t * (2f - t);
            }
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(Tween tween, float at)> items = new List<(Tween, float)>();
        private float lastAt;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        /// <summary>
        /// Only Append and Join are offered in this stub, while DOTween's Sequence also has Insert,
        /// Prepend and the interval and callback appends.
        /// </summary>
        public Sequence Append(Tween t)
        {
            return Add(t, duration);
        }

        public Sequence Join(Tween t)
        {
            return Add(t, lastAt);
        }

        private Sequence Add(Tween t, float at)
        {
            DOTween.Remove(t);
            lastAt = at;
            items.Add((t, at));
            duration = Math.Max(duration, at + t.delay + t.duration * Math.Max(1, t.loops));
            return this;
        }

        /// <summary>
        /// Each nested tween is rendered at the sequence's own elapsed seconds and the ease is
        /// never evaluated, so SetEase on a sequence has no effect in this stub, unlike DOTween,
        /// which eases the whole sequence's timeline.
        /// </summary>
        internal override void Render(float seconds)
        {
            foreach (var (tween, at) in items)
            {
                tween.RenderNested(seconds - at);
            }
        }

        internal override bool TargetGone()
        {
            return items.Exists(i => i.tween.TargetGone());
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 endValue;
        internal T1 startValue;
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;
        internal Func<T1, T2, float, T1> lerp;

        internal TweenerCore()
        {
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void Apply(float k)
        {
            setter(lerp(startValue, endValue, k));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
    }

    public struct ColorOptions
    {
    }
}
