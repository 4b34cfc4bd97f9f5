/*
 * Serves as the app-wide holder of shared state: a singleton kept across scenes whose static
 * properties create or load each service, profile and config on first access and cache it in a
 * static field. Awake starts analytics and keeps the object alive across scene loads, and Start
 * counts the session and applies the saved audio settings. Update ticks the energy controller
 * every frame, focus loss is reported to analytics by scene kind, and the profile is written to
 * storage when the app pauses or quits.
 */
using Core.SceneManagement;
using Core.Sound;
using Game.Configs;
using Game.Helpers.Meta;
using Game.Items.Upgrades;
using Game.PlayerProfile;
using Game.Utils;
using FenteRa.Api;
using SELNOMEX.Audio.API;
using Shared.CurrencyTranslation;
using Shared.Energy;
using UnityEngine;

namespace Core.Application
{
    public class App : Singleton<App>
    {
        private const string PLAYER_PROFILE_DATA = "player_profile_data";

        private static PlayerProfile playerProfile;

        private static CurrencyWrapper currencyWrapper;
        private static EnergyController energyController;

        private static UIVisualEffectsManager uiEffectsManager;

        private static SoundController _soundController;
        [SerializeField] private LoadingScreen loadingScreen;

        private static GameConfig gameConfig;
        private static TierListConfig tierListConfig;

        /// <summary>
        /// Loads the saved profile under PLAYER_PROFILE_DATA on first use, and falls back to a new
        /// profile if nothing is stored; that new profile is stored only when SaveData runs.
        /// </summary>
        public static PlayerProfile PlayerProfile
        {
            get
            {
                if (playerProfile == null)
                {
                    playerProfile = MApi.Utils.GetData<PlayerProfile>(PLAYER_PROFILE_DATA);
                }

                if (playerProfile == null)
                {
                    playerProfile = new PlayerProfile();
                }

                return playerProfile;
            }
        }

        public static LoadingScreen LoadingScreen => Instance.loadingScreen;

        public static CurrencyWrapper Economy
        {
            get { return currencyWrapper ?? (currencyWrapper = new CurrencyWrapper()); }
        }

        public static EnergyController Energy => energyController ?? (energyController = new EnergyController());

        public static SoundController Sound
        {
            get
            {
                // The Unity bool test treats a destroyed controller as missing, so the lookup in
                // children runs again.
                return _soundController ? _soundController : _soundController = Instance.GetComponentInChildren<SoundController>();
            }
        }

        public static UIVisualEffectsManager UIEffectsManager
        {
            get { return uiEffectsManager ?? (uiEffectsManager = new UIVisualEffectsManager()); }
        }

        public static GameConfig GameConfig
        {
            // The same bool test re-fetches the config if the cached object was destroyed.
            get { return gameConfig ? gameConfig : gameConfig = MApi.Utils.GetConfig<GameConfig>(); }
        }

        /// <summary>
        /// Not cached: each access fetches the config for the current SelectedTierID, so it follows
        /// tier changes.
        /// </summary>
        public static TierUpgradeConfig TierUpgrade =>
            MApi.Upgrades.GetConfig<TierUpgradeConfig>(PlayerProfile.SelectedTierID);

        public static TierListConfig Tiers
        {
            get { return tierListConfig ? tierListConfig : tierListConfig = MApi.Utils.GetConfig<TierListConfig>(); }
        }

        private void Awake()
        {
            // Init runs before the first Launch event is logged.
            Analytics.Init();
            Analytics.Launch();

            DontDestroyOnLoad(this);
        }

        private void Start()
        {
            // The session count changes in memory here and reaches storage only on pause or quit.
            PlayerProfile.AnalyticsData.SessionsCount++;
            Analytics.LaunchOpened();

            ConfigureAudio();
        }

        private void ConfigureAudio()
        {
            // Each mute flag is the inverse of the stored on flag.
            HAudio.Music.SetMute(!PlayerProfile.SettingsData.MusicOn);
            HAudio.Sound.SetMute(!PlayerProfile.SettingsData.SoundOn);
        }

        private void Update()
        {
            // The first access in Update creates the controller if nothing has done so before.
            Energy.Update();
        }

        private void SaveData()
        {
            MApi.Save();
            MApi.Utils.SaveData(PlayerProfile, PLAYER_PROFILE_DATA);
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            // Only focus loss is logged, and regaining focus returns at once.
            if (hasFocus) return;

            if (ScenesLoader.IsGameplayScene)
            {
                Analytics.FocusLostGameplay();
            }
            else
            {
                Analytics.FocusLostMenu();
            }
        }

        protected override void OnHApplicationQuit()
        {
            base.OnHApplicationQuit();

            SaveData();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            // Saves only when pausing, not when resuming.
            if (pauseStatus)
            {
                SaveData();
            }
        }
    }
}
