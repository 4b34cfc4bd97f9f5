using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Builds a DOTween sequence from its steps on each StartSeq. Each step is appended or joined to the
/// one before; From steps jump to the given value and end at the target's value at StartSeq.
/// </summary>
public class UIAnimSequence : MonoBehaviour
{
    [Serializable]
    public class Step
    {
        public SequenceTypes type;
        public FlowTypes flow;
        public MotionTypes motion = MotionTypes.To;
        public ControlTypes control;
        public FlyDirections direction;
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
            var tween = Make(step);
            if (step.flow == FlowTypes.Join)
            {
                Sequence.Join(tween);
            }
            else
            {
                Sequence.Append(tween);
            }
        }
    }

    private Tween Make(Step step)
    {
        var target = step.target;
        switch (step.type)
        {
            case SequenceTypes.Fade:
                var group = target.GetComponent<CanvasGroup>();
                return Lerp(step, () => Vector3.one * group.alpha, step.value, v => group.alpha = v.x);
            case SequenceTypes.Fly:
                return Lerp(step, ControlTypes.Position, Get(target, ControlTypes.Position) + FlyOffset(step.direction));
            case SequenceTypes.Move:
                return Lerp(step, ControlTypes.Position, step.value);
            case SequenceTypes.Scale:
                return Lerp(step, ControlTypes.Scale, step.value);
            case SequenceTypes.Rotate:
                return Lerp(step, ControlTypes.Rotation, step.value);
            case SequenceTypes.Punch:
                Vector3? origin = null;
                // Swings around the value at its start twice, fading out by the end.
                return Run(step.duration, t =>
                {
                    origin ??= Get(target, step.control);
                    Set(target, step.control, origin.Value + step.value * (Mathf.Sin(t * Mathf.PI * 4f) * (1f - t)));
                });
            case SequenceTypes.Show:
                return Call(() => target.gameObject.SetActive(true));
            case SequenceTypes.Hide:
                return Call(() => target.gameObject.SetActive(false));
            case SequenceTypes.Event:
                return Call(step.onEvent.Invoke);
            default:
                return Run(step.duration, t => { });
        }
    }

    private static Tween Lerp(Step step, ControlTypes control, Vector3 value)
    {
        return Lerp(step, () => Get(step.target, control), value, v => Set(step.target, control, v));
    }

    /// <summary>
    /// A To step starts from the value the target has when the step begins.
    /// </summary>
    private static Tween Lerp(Step step, Func<Vector3> get, Vector3 value, Action<Vector3> set)
    {
        Vector3? start = null;
        Vector3 end = value;
        if (step.motion == MotionTypes.From)
        {
            end = get();
            start = value;
            set(value);
        }

        return Run(step.duration, t => set(Vector3.Lerp(start ??= get(), end, t)));
    }

    private static Vector3 FlyOffset(FlyDirections direction)
    {
        switch (direction)
        {
            case FlyDirections.Left: return new Vector3(-Screen.width, 0f);
            case FlyDirections.Right: return new Vector3(Screen.width, 0f);
            case FlyDirections.Top: return new Vector3(0f, Screen.height);
            default: return new Vector3(0f, -Screen.height);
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
