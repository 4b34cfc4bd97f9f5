/*
 * Config entry pairing a level with a reward and the count passed to its Claim.
 */
using System;
using UnityEngine;

namespace FenteRa.Leveling.Api
{
    [Serializable]
    public class LevelingRewardData
    {
        public int level;
        public LevelUpReward reward;
        public int count;

        public void Claim()
        {
            reward?.Claim(count);
        }

        public Sprite GetIcon() => reward.icon;
    }
}
