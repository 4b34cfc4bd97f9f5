/*
 * Carries the entry LevelingModel has just claimed, fired right after Claim, giving subscribers
 * its reward, icon and count.
 */
using FenteRa.Leveling.Api;

namespace FenteRa.Leveling.Implementation.Signals
{
    public struct OnLevelingRewardClaimedSignal
    {
        public readonly LevelingRewardData levelingReward;

        public OnLevelingRewardClaimedSignal(LevelingRewardData levelingReward)
        {
            this.levelingReward = levelingReward;
        }
    }
}
