/*
 * Sound effects on/off option that shows on when sound is not muted. Each flip saves the choice to
 * the profile, mutes or unmutes sound and logs an event.
 */
using Core;
using Core.Application;
using SELNOMEX.Audio.API;

namespace HUB.Scripts.Panels.Options
{
    public class SfxToggle : OptionsToggle
    {
        protected override bool ToggleValue
        {
            get { return !HAudio.Sound.IsMuted; }
            set
            {
                App.PlayerProfile.SettingsData.SoundOn = value;
                HAudio.Sound.SetMute(!value);
                SendAnalyticsEvent(value);
            }
        }

        private static void SendAnalyticsEvent(bool value)
        {
            if (value)
            {
                Analytics.SoundOn();
                return;
            }

            Analytics.SoundOff();
        }
    }
}
