/*
 * Exposes the leveling model and turns its level-up, experience-changed and reward-claimed signals
 * into UnityAction callbacks. The constructor resolves the concrete LevelingModel and subscribes
 * to all three signals. Most methods forward to the model. Two things are computed here instead:
 * progress within the current level, as a fraction of the gap between the current and next
 * thresholds, and the lookup of one level's reward through a range query that starts and ends at
 * that level.
 */
using System.Linq;
using FenteRa.Leveling;
using FenteRa.Leveling.Api;
using FenteRa.Leveling.Implementation;
using FenteRa.Leveling.Implementation.Signals;
using JetBrains.Annotations;
using UnityEngine.Events;
using Zenject;

namespace FenteRa.Api
{
    public class MLeveling
    {
        /// <summary>
        /// Public delegate fields: assigning with = drops any listener already attached, so use +=
        /// and -=.
        /// </summary>
        public UnityAction<int> OnLevelUp;
        public UnityAction<float> OnExperienceChanged;
        public UnityAction<LevelingRewardData> OnLevelingRewardClaimed;
        
        private readonly LevelingModel levelingModel;

        public MLeveling(DiContainer container)
        {
            levelingModel = container.Resolve<LevelingModel>();
            // Subscribed on the bus directly: this facade is built on first access, after the
            // container has resolved its roots, when a new signal binding would never be created.
            var signalBus = container.Resolve<SignalBus>();
            signalBus.Subscribe<OnLevelUpSignal>(FireLevelUp);
            signalBus.Subscribe<OnExperienceChangedSignal>(FireExperienceChanged);
            signalBus.Subscribe<OnLevelingRewardClaimedSignal>(FireLevelingRewardClaimed);
        }

        public void AddExperience(float experience)
        {
            levelingModel.AddExperience(experience);
        }

        public void AddLevel()
        {
            levelingModel.AddLevel();
        }

        public void ResetLevel()
        {
            levelingModel.ResetLevel();
        }

        public float GetCurrentExperience()
        {
            return levelingModel.GetCurrentExperience();
        }

        public float GetExperienceThresholdForCurrentLevel()
        {
            return levelingModel.GetExperienceThresholdForCurrentLevel();
        }
        
        /// <summary>
        /// Returns 1 at max level without reading any threshold. Otherwise it returns (experience -
        /// current threshold) / (next threshold - current threshold). For example, with thresholds
        /// 100 and 200 and experience 150, the result is 50 / 100 = 0.5.
        /// </summary>
        public float GetPlayerLevelingProgress()
        {
            if (levelingModel.IsMaxLevel)
                return 1;

            return (GetCurrentExperience() - GetExperienceThresholdForCurrentLevel()) /
                (GetExperienceThresholdForNextLevel() - GetExperienceThresholdForCurrentLevel());
        }

        /// <summary>
        /// Uses the same formula as the overload above, but with a caller-supplied experience
        /// value. The result is not clamped: with thresholds 100 and 200, a value of 250 gives 1.5,
        /// and a value of 50 gives -0.5.
        /// </summary>
        public float GetPlayerLevelingProgress(float customExpirence)
        {
            if (levelingModel.IsMaxLevel)
                return 1;

            return (customExpirence - GetExperienceThresholdForCurrentLevel()) /
                (GetExperienceThresholdForNextLevel() - GetExperienceThresholdForCurrentLevel());
        }

        public float GetExperienceThresholdForNextLevel()
        {
            return levelingModel.GetExperienceThresholdForNextLevel();
        }

        public float GetExperienceToReachNextLevel()
        {
            return levelingModel.GetExperienceToReachNextLevel();
        }

        public int GetCurrentLevel()
        {
            return levelingModel.GetCurrentLevel();
        }

        /// <summary>
        /// A plain equality check of current level against max level, so a current level above max
        /// returns false. The progress methods above read the model's IsMaxLevel property instead.
        /// </summary>
        public bool IsMaxLevel()
        {
            return GetCurrentLevel() == GetMaxLevel();
        }

        public int GetMaxLevel()
        {
            return levelingModel.GetMaxLevel();
        }

        /// <summary>
        /// Asks for the range from level to level and takes the first entry, or null when there is
        /// none. The bool result reports whether a reward was found, and data is null when it
        /// returns false.
        /// </summary>
        public bool TryGetLevelingRewardData(int level, out LevelingRewardData data)
        {
            data = levelingModel.GetLevelingRewardsInRange(level, level).FirstOrDefault();

            return data != null;
        }

        public void Save()
        {
            levelingModel.Save();
        }

        private void FireLevelUp(OnLevelUpSignal levelUpSignal)
        {
            OnLevelUp?.Invoke(levelUpSignal.level);
        }

        private void FireExperienceChanged(OnExperienceChangedSignal experienceChangedSignal)
        {
            OnExperienceChanged?.Invoke(experienceChangedSignal.experience);
        }
        
        private void FireLevelingRewardClaimed(OnLevelingRewardClaimedSignal levelingRewardClaimedSignal)
        {
            OnLevelingRewardClaimed?.Invoke(levelingRewardClaimedSignal.levelingReward);
        }
    }
}
