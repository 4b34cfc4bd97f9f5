/*
 * Music on/off option that shows on when music is not muted. Each flip stores the choice in the
 * profile settings, mutes or unmutes music and logs a music on or off event.
 */
using Core;
using Core.Application;
using SELNOMEX.Audio.API;

namespace HUB.Scripts.Panels.Options
{
    public class MusicToggle : OptionsToggle
    {
        protected override bool ToggleValue
        {
            get { return !HAudio.Music.IsMuted; }
            set
            {
                App.PlayerProfile.SettingsData.MusicOn = value;
                HAudio.Music.SetMute(!value);
                SendAnalyticsEvent(value);
            }
        }

        private static void SendAnalyticsEvent(bool value)
        {
            if (value)
            {
                Analytics.MusicOn();
                return;
            }

            Analytics.MusicOff();
        }
    }
}
