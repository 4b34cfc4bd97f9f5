/*
 * Base for option sliders that mirror a value held elsewhere. On enable the slider shows
 * SliderValue, and each move writes back at once. On pointer release OnDragEnd always runs, and
 * OnFinalValueChanged runs too if the slider moved since the last release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace HUB.Scripts.Panels.Options
{
    [RequireComponent(typeof(Slider))]
    public abstract class OptionsSlider : MonoBehaviour, IPointerUpHandler
    {
        protected abstract float SliderValue { get; set; }

        private bool valueChanged = false;

        private Slider slider;

        private Slider Slider
        {
            get { return !slider ? slider = GetComponent<Slider>() : slider; }
        }


        private void OnEnable()
        {
            // Set before the listener is added, so showing the stored value neither writes it back
            // nor counts as a change.
            Slider.value = SliderValue;
            Slider.onValueChanged.AddListener(OnSliderChanged);
        }

        protected virtual void OnDragEnd() { }

        protected virtual void OnFinalValueChanged() { }

        private void OnSliderChanged(float value)
        {
            SliderValue = value;
            valueChanged = true;
        }

        private void OnDisable()
        {
            Slider.onValueChanged.RemoveListener(OnSliderChanged);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            OnDragEnd();

            if (valueChanged)
            {
                OnFinalValueChanged();
            }
             
            valueChanged = false;
        }
    }
}
