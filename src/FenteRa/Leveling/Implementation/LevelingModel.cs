/*
 * Tracks player level and total experience: the constructor loads saved LevelingData, saving a
 * default when none exists. Each experience change is clamped, then levels rise one at a time
 * until experience falls below the next threshold, each level-up firing OnLevelUpSignal and
 * claiming that level's reward. Progress is written only by Save.
 */
using FenteRa.Data.Api;
using FenteRa.Leveling.Api;
using FenteRa.Leveling.Implementation.Configs;
using FenteRa.Leveling.Implementation.Signals;
using JetBrains.Annotations;
using System.Linq;
using UnityEngine;
using Zenject;

namespace FenteRa.Leveling.Implementation
{
    [UsedImplicitly]
    public class LevelingModel
    {
        /// <summary>
        /// Zenject fills this field after the constructor, so level-ups applied during construction
        /// claim rewards but fire no signals; the ?. calls tolerate the null bus.
        /// </summary>
        [Inject] private SignalBus signalBus;
        private const string LEVEL_DATA_PATH = "LevelData";
        private readonly IDataService dataService;
        private readonly LevelingData levelData;
        private readonly PlayerLevelingConfig config;
        private readonly FenteRa.Configs.Api.IConfigService configService;

        public bool IsMaxLevel => levelData.level.Equals(config.GetMaxLevel());

        public LevelingModel(IDataService dataService, FenteRa.Configs.Api.IConfigService configService)
        {
            this.dataService = dataService;
            this.configService = configService;
            levelData = dataService.GetData<LevelingData>(LEVEL_DATA_PATH);
            if (levelData == null)
            {
                levelData = new LevelingData();
                Save();
            }

            Debug.LogFormat("leveling data level: {0} exp {1}", levelData.level, levelData.experience);
            config = configService.Get<PlayerLevelingConfig>();
            // Must follow reading config, since thresholds come from it; a saved experience above
            // the next threshold raises the level here.
            UpdateLevelBasedOnExperience();
        }

        public float GetCurrentExperience() => levelData.experience;

        public float GetExperienceThresholdForCurrentLevel()
            => Mathf.Max(0f, config.GetExperienceForLevel(levelData.level));

        /// <summary>
        /// Mathf.Max floors the threshold at 0; at the last listed level the next level is unlisted
        /// and the config returns 0.
        /// </summary>
        public float GetExperienceThresholdForNextLevel()
            => Mathf.Max(0f, config.GetExperienceForLevel(levelData.level + 1));

        public float GetExperienceToReachNextLevel() =>
            GetExperienceThresholdForNextLevel() - GetCurrentExperience();

        public int GetCurrentLevel() => levelData.level;
        public int GetMaxLevel() => config.GetMaxLevel();

        public LevelingRewardData[] GetLevelingRewardsInRange(int min, int max)
        {
            return config.GetLevelingRewards(min, max);
        }

        public void ResetLevel()
        {
            levelData.experience = 0;
            levelData.level = 0;
            // Fires a level-up with level 0 but no experience signal, and does not save.
            signalBus?.Fire(new OnLevelUpSignal(levelData.level));
        }

        public void AddLevel()
        {
            SetExperience(GetExperienceThresholdForNextLevel());
        }

        public void AddExperience(float experience)
        {
            SetExperience(levelData.experience + experience);
        }

        private void TryAddLevel()
        {
            if (levelData.level < config.GetMaxLevel())
            {
                levelData.level++;
                signalBus?.Fire(new OnLevelUpSignal(levelData.level));
                TryClaimReward(levelData.level);
            }
        }

        private void TryClaimReward(int level)
        {
            if (config.TryGetRewardForLevelUp(level, out var reward))
            {
                reward.Claim();
                signalBus?.Fire(new OnLevelingRewardClaimedSignal(reward));
            }
        }

        private void SetExperience(float experience)
        {
            // Clamped to between 0 and the table's highest experience; the level is never lowered
            // here, so removing experience keeps the current level.
            levelData.experience = Mathf.Clamp(experience, 0f, config.GetMaxExperience());
            UpdateLevelBasedOnExperience();
            signalBus?.Fire(new OnExperienceChangedSignal(levelData.experience));
        }

        private void UpdateLevelBasedOnExperience()
        {
            // Example: at level 1 with 160 experience and thresholds 120, 150 and 200 for levels
            // 2, 3 and 4, two passes run, ending at level 3 and claiming each reward in order.
            while (levelData.experience >= GetExperienceThresholdForNextLevel() &&
                   !levelData.level.Equals(GetMaxLevel()))
            {
                TryAddLevel();
            }
        }

        public void Save()
        {
            dataService.SaveData(levelData, LEVEL_DATA_PATH);
        }
    }
}
