// Stand-in for Unity UI's controls (UnityEngine.UI Selectable, Button, Toggle, Slider): state and events, no rendering.
// Press() and Slide(v) are what a tap or a drag does; the start calls them.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>
        /// Unity also blocks the control when a parent CanvasGroup has interactable off. This stub
        /// checks only the control's own flag and its active-and-enabled state.
        /// </summary>
        protected bool CanUse => interactable && isActiveAndEnabled;

        public bool Press()
        {
            if (!CanUse)
            {
                return false;
            }
            OnPress();
            return true;
        }

        protected virtual void OnPress()
        {
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        protected override void OnPress()
        {
            onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] private bool m_IsOn;

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }

        protected override void OnPress()
        {
            isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        public float minValue;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();
        [SerializeField] private float m_Value;

        public float value
        {
            get { return m_Value; }
            set
            {
                var v = Math.Clamp(value, minValue, maxValue);
                if (m_Value == v)
                {
                    return;
                }
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }

        public bool Slide(float v)
        {
            if (!CanUse)
            {
                return false;
            }
            value = v;
            // Unity would call every IPointerUpHandler on the object, but here only the first one
            // found gets it.
            GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
            return true;
        }
    }
}
