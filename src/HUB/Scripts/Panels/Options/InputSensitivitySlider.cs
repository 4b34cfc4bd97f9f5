/*
 * Binds the options slider to the profile's InputSensitivity, writing every move straight to it
 * and logging the value to analytics only when a drag ends after a change.
 */
using Core;
using Core.Application;

namespace HUB.Scripts.Panels.Options
{
    public class InputSensitivitySlider : OptionsSlider
    {
        protected override float SliderValue
        {
            get { return App.PlayerProfile.SettingsData.InputSensitivity; }
            set { App.PlayerProfile.SettingsData.InputSensitivity = value; }
        }

        protected override void OnFinalValueChanged()
        {
            base.OnFinalValueChanged();
            Analytics.SensitivitySet(SliderValue);
        }
    }
}
