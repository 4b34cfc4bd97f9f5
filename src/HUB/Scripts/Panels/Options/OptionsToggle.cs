/*
 * Base for option toggles bound to ToggleValue: on enable the toggle shows the value, and each
 * flip after that is written back through the setter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HUB.Scripts.Panels.Options
{
    [RequireComponent(typeof(Toggle))]
    public abstract class OptionsToggle : MonoBehaviour
    {
        protected abstract bool ToggleValue { get; set; }

        private Toggle toggle;
        private Toggle Toggle
        {
            get { return !toggle ? toggle = GetComponent<Toggle>() : toggle; }
        }

        private void OnEnable()
        {
            // Assigned before the listener is attached, so opening the options does not run the
            // setter.
            Toggle.isOn = ToggleValue;
            Toggle.onValueChanged.AddListener(OnToggleChanged);
        }

        private void OnToggleChanged(bool isOn)
        {
            ToggleValue = isOn;
        }

        private void OnDisable()
        {
            Toggle.onValueChanged.RemoveListener(OnToggleChanged);
        }
    }
}
