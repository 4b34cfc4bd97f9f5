/*
 * The player's persistent data in Unity-serializable classes: name, selected tier, energy state,
 * highscore, and nested ads, analytics and settings data. A new object gets default values from
 * its field initializers. Sub-objects left null are created the first time their property is read.
 * The selected tier falls back to the first unlocked tier whenever it is empty.
 */
using Core.Application;
using System;
using System.Linq;
using Game.Core;
using UnityEngine;

namespace Game.PlayerProfile
{
    [Serializable]
    public class PlayerProfile
    {
        #region Properties
        [SerializeField]
        private string playerName = "Player1";
        public event Action<string> OnPlayerNameChanged;
        public string PlayerName
        {
            get => playerName;
            set
            {
                playerName = value;
                // Raised on every assignment, even when the value is unchanged.
                OnPlayerNameChanged?.Invoke(playerName);
            }
        }

        [SerializeField]
        private string selectedTierID;
        /// <summary>
        /// A null or empty value is replaced with the first unlocked tier's UpgradeID, and the
        /// result is stored. Setting it to empty makes the next read pick the default again.
        /// </summary>
        public string SelectedTierID
        {
            get
            {
                if (string.IsNullOrEmpty(selectedTierID))
                {
                    selectedTierID = GetDefaultTierID();
                }

                return selectedTierID;
            }
            set => selectedTierID = value;
        }


        [SerializeField]
        private long lastEnergyRenewTime;
        public long LastEnergyRenewTime
        {
            get => lastEnergyRenewTime;
            set => lastEnergyRenewTime = value;
        }

        [SerializeField]
        private int extraEnergyUnits;
        public int ExtraEnergyUnits
        {
            get => extraEnergyUnits;
            set => extraEnergyUnits = value;
        }

        [SerializeField]
        private PlayerAdsData playerAdsData;
        /// <summary>
        /// A null field is replaced by a new instance on first read. Once stored, that instance is
        /// part of the profile from then on. The same applies to AnalyticsData and SettingsData.
        /// </summary>
        public PlayerAdsData PlayerAdsData => playerAdsData ?? (playerAdsData = new PlayerAdsData());
        
        [SerializeField]
        private AnalyticsData analyticsData;
        public AnalyticsData AnalyticsData => analyticsData ?? (analyticsData = new AnalyticsData());

        [SerializeField]
        private SettingsData settingsData;
        public SettingsData SettingsData => settingsData ?? (settingsData = new SettingsData());

        [SerializeField]
        private bool isEnergyUnlimited;
        public bool IsEnergyUnlimited
        {
            get => isEnergyUnlimited;
            set => isEnergyUnlimited = value;
        }

        [SerializeField]
        private float highscore;
        /// <summary>
        /// ScoreManager writes this once a run's total score passes it.
        /// </summary>
        public float Highscore
        {
            get => highscore;
            set => highscore = value;
        }

        #endregion

        #region Private methods
        private string GetDefaultTierID()
        {
            // Throws if no tier is unlocked, because First has no fallback.
            return App.Tiers.tiers.First(x => x.IsUnlocked).UpgradeID;
        }
        #endregion
    }

    /// <summary>
    /// Counters for bonus ad outcomes over a run of consecutive games. They are only stored here.
    /// Whatever changes them lives elsewhere.
    /// </summary>
    [Serializable]
    public class PlayerAdsData
    {
        [SerializeField] private int gamesInRowWithBonusAdWatched;
        public int GamesInRowWithBonusAdWatched
        {
            get => gamesInRowWithBonusAdWatched;
            set => gamesInRowWithBonusAdWatched = value;
        }
        
        [SerializeField] private int gamesInRowWithBonusAdDiscarded;
        public int GamesInRowWithBonusAdDiscarded
        {
            get => gamesInRowWithBonusAdDiscarded;
            set => gamesInRowWithBonusAdDiscarded = value;
        }
        
        [SerializeField] private int gamesInRowWithBonusAdBlocked;
        public int GamesInRowWithBonusAdBlocked
        {
            get => gamesInRowWithBonusAdBlocked;
            set => gamesInRowWithBonusAdBlocked = value;
        }
    }

    /// <summary>
    /// Audio toggles start on and sensitivity starts at 1 for a new profile.
    /// </summary>
    [Serializable]
    public class SettingsData
    {
        [SerializeField] 
        private bool soundOn = true;
        public bool SoundOn
        {
            get => soundOn;
            set => soundOn = value;
        }
        
        [SerializeField] 
        private bool musicOn = true;
        public bool MusicOn
        {
            get => musicOn;
            set => musicOn = value;
        }
        
        [SerializeField] 
        private float inputSensitivity = 1f;
        public float InputSensitivity
        {
            get => inputSensitivity;
            set => inputSensitivity = value;
        }
    }
    
    /// <summary>
    /// Session and game counts, plus two one-time flags kept with the profile.
    /// </summary>
    [Serializable]
    public class AnalyticsData
    {
        [SerializeField]
        private int sessionsCount;
        public int SessionsCount
        {
            get => sessionsCount;
            set => sessionsCount = value;
        }
        
        [SerializeField] 
        private int gamesCount;
        public int GamesCount
        {
            get => gamesCount;
            set => gamesCount = value;
        }

        [SerializeField]
        private bool isPurchaseRestoredIos;
        public bool IsPurchaseRestoredIos
        {
            get => isPurchaseRestoredIos;
            set => isPurchaseRestoredIos = value;
        }

        [SerializeField]
        private bool isGdprAccepted;
        public bool IsGdprAccepted
        {
            get => isGdprAccepted;
            set => isGdprAccepted = value;
        }
    }
}
