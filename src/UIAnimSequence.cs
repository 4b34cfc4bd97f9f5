using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Builds a DOTween sequence of its steps, one after another, on each StartSeq. The step types the
/// scenes use are played: Fade, Punch and Event; any other type waits out its duration.
/// </summary>
public class UIAnimSequence : MonoBehaviour
{
    [Serializable]
    public class Step
    {
        public SequenceTypes type;
        public ControlTypes control;
        public RectTransform target;
        public Vector3 value;
        public float duration;
        public UnityEvent onEvent = new UnityEvent();
    }

    [SerializeField] private List<Step> steps = new List<Step>();

    public Sequence Sequence { get; private set; }

    public void StartSeq()
    {
        Sequence?.Kill();
        Sequence = DOTween.Sequence();
        foreach (var step in steps)
        {
            Sequence.Append(Make(step));
        }
    }

    private static Tween Make(Step step)
    {
        var target = step.target;
        switch (step.type)
        {
            case SequenceTypes.Fade:
                // From the target's alpha when the step begins to value.x.
                return target.GetComponent<CanvasGroup>().DOFade(step.value.x, step.duration).SetEase(Ease.Linear);
            case SequenceTypes.Punch:
                Vector3? origin = null;
                // Swings around the value at its start twice, fading out by the end.
                return Run(step.duration, t =>
                {
                    origin ??= Get(target, step.control);
                    Set(target, step.control, origin.Value + step.value * (Mathf.Sin(t * Mathf.PI * 4f) * (1f - t)));
                });
            case SequenceTypes.Event:
                return Call(step.onEvent.Invoke);
            default:
                // Wait, and the types no scene uses, hold the sequence for their duration.
                return Run(step.duration, t => { });
        }
    }

    private static Vector3 Get(RectTransform target, ControlTypes control)
    {
        switch (control)
        {
            case ControlTypes.Position: return target.anchoredPosition;
            case ControlTypes.Scale: return target.localScale;
            default: return target.localRotation.eulerAngles;
        }
    }

    private static void Set(RectTransform target, ControlTypes control, Vector3 value)
    {
        switch (control)
        {
            case ControlTypes.Position:
                target.anchoredPosition = value;
                break;
            case ControlTypes.Scale:
                target.localScale = value;
                break;
            default:
                target.localRotation = Quaternion.Euler(value);
                break;
        }
    }

    private static Tween Run(float duration, Action<float> apply)
    {
        return DOVirtual.Float(0f, 1f, duration, t => apply(t)).SetEase(Ease.Linear);
    }

    /// <summary>
    /// The action rides on a zero-length tween's update, once per run.
    /// </summary>
    private static Tween Call(Action action)
    {
        bool done = false;
        return Run(0f, t =>
        {
            if (!done)
            {
                done = true;
                action();
            }
        });
    }
}
