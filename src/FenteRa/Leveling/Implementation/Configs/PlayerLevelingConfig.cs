/*
 * Holds the experience table and level rewards: each LevelingData entry gives the total experience
 * needed to reach its level, and levels missing from the table are interpolated between listed
 * neighbours. Generate, an inspector button, rebuilds the table from the growth settings.
 */
using FenteRa.Leveling.Api;
using SELNOMEX.Utils.Configs.API;
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;

namespace FenteRa.Leveling.Implementation.Configs
{
    [CreateAssetMenu(fileName = "PlayerLevelingConfig", menuName = "Meta/Config/Player/PlayerLevelingConfig")]
    public class PlayerLevelingConfig : AbstractConfig
    {
        /// <summary>
        /// Must hold at least one entry, since GetMaxLevel and GetMaxExperience call Max, which
        /// throws on an empty list.
        /// </summary>
        [SerializeField]
        private List<LevelingData> experienceLevels = default;

        [SerializeField]
        private List<LevelingRewardData> rewards = default;

        [SerializeField]
        private float level2Exp = default;

        [SerializeField]
        private int levelToChangeAdditiveToMultiply = default;

        [SerializeField]
        private float multiplyFactor = default;

        [SerializeField]
        private float additiveFactor = default;

        [SerializeField]
        private float rounding = default;

        public bool TryGetRewardForLevelUp(int level, out LevelingRewardData reward)
        {
            // With no rewards the out value is a fresh empty entry, and with no matching level it
            // is null; use it only after a true result.
            reward = new LevelingRewardData();

            if (rewards == null || rewards.Any() == false)
            {
                return false;
            }

            reward = rewards.FirstOrDefault(p => p.level == level);

            return reward != null;
        }

        public LevelingRewardData[] GetLevelingRewards(int min, int max)
        {
            return rewards.Where(p => p.level >= min && p.level <= max).ToArray();
        }

        public float GetExperienceForLevel(int level)
        {
            // SingleOrDefault throws if two entries share a level, so level numbers must be
            // unique.
            var levelExp = experienceLevels.SingleOrDefault(p => p.level == level);

            return levelExp == null ? GetExperienceLerped(level) : levelExp.experience;
        }

        public float GetMaxExperience()
        {
            return experienceLevels.Max(p => p.experience);
        }

        public int GetMaxLevel()
        {
            return experienceLevels.Max(p => p.level);
        }

        private float GetExperienceLerped(int level)
        {
            var lastLevel = experienceLevels.Where(p => p.level <= level).OrderByDescending(p => p.level).FirstOrDefault();
            // Below the first listed level, 0 serves as both level and experience; above the last,
            // nextExp is 0 and the weight is 1, so the result is 0.
            var lastExp = lastLevel == null ? 0 : lastLevel.experience;
            var nextLevel = experienceLevels.Where(p => p.level >= level).OrderBy(p => p.level).FirstOrDefault();
            var nextExp = nextLevel == null ? 0 : nextLevel.experience;
            
            var lastLevelNumber = lastLevel == null ? 0 : lastLevel.level;
            var nextLevelNumber = nextLevel == null ? level : nextLevel.level;

            // The weight is the position between the neighbours; between levels 4 and 8, level 5
            // takes 25% of the way from lastExp to nextExp.
            return Mathf.Lerp(lastExp, nextExp, (float)(level - lastLevelNumber) / (nextLevelNumber - lastLevelNumber));
        }

        [Button("Generate", ButtonStyle.Box)]
        private void Generate()
        {
            float expPerLevel = level2Exp;
            // Entries are renumbered 1, 2, 3 in list order, overwriting their level fields.
            int i = 1;
            foreach (var level in experienceLevels)
            {
                level.level = i;

                if (level.level == 1)
                {
                    level.experience = 0f;
                }
                else if (level.level != 1 && level.level > levelToChangeAdditiveToMultiply)
                {
                    // Rounded down to a multiple of rounding, so 1234 with rounding 100 gives
                    // 1200; the running value then grows by multiplyFactor, making later levels
                    // grow geometrically.
                    level.experience = expPerLevel - (expPerLevel % rounding);
                    expPerLevel *= multiplyFactor;
                }
                else if (level.level != 1 && level.level <= levelToChangeAdditiveToMultiply)
                {
                    // Additive phase: with level2Exp 100 and additiveFactor 10, level 2 gets 100 +
                    // 20 = 120 and level 3 gets 120 + 30 = 150, because the running value keeps
                    // each sum.
                    level.experience = expPerLevel + (i * additiveFactor);
                    expPerLevel += i * additiveFactor;

                    if (level.level == 10)
                    {
                        // At level 10 the running value is also multiplied once by multiplyFactor
                        // before the next level.
                        expPerLevel *= multiplyFactor;
                    }
                }

                i++;
            }
        }
    }
}
