/*
 * Read-only asset with three counts for bonus-ad pacing: the most bonus ads in a row, the disabled
 * bonus ads in a row that force an ad, and a block count.
 */
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace Game.UI.Configs
{
    [CreateAssetMenu(fileName = "AdsShowingConfig", menuName = "Gameplay/Configs/AdsShowingConfig")]
    public class AdsShowingConfig : AbstractConfig
    {
        [SerializeField]
        private int maxBonusAdsInRow;
        [SerializeField]
        private int disabledBonusAdsInRowToForceAd;
        [SerializeField]
        private int bonusAdsBlockCount;

        public int MaxBonusAdsInRow => maxBonusAdsInRow;

        public int DisabledBonusAdsInRowToForceAd => disabledBonusAdsInRowToForceAd;

        public int BonusAdsBlockCount => bonusAdsBlockCount;
    }
}
