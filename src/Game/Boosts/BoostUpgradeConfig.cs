/*
 * Upgrade config for one boost, identified by its BoostType name and carrying an icon and sounds.
 * An editor button fills every upgrade level with a price, duration and value that grow
 * geometrically from start values.
 */
using FenteRa.Upgrades.Api;
using Sirenix.OdinInspector;
using UnityEngine;
using Core.Sound;

namespace Game.Boosts
{
    [CreateAssetMenu(fileName = "BoostUpgradeConfig", menuName = "Gameplay/Config/Upgrades/Boost Upgrade Config")]
    public class BoostUpgradeConfig : UpgradeConfig<BoostItem>
    {
        [SerializeField] [PropertyOrder(-1)] private BoostType customUpgradeID;
        [SerializeField] private Sprite icon;
        [SerializeField] private SoundType boostActivateSound;
        [SerializeField] private SoundType boostDeactivateSound;

        private string cachedCustomUpgradeID;

        [SerializeField] private float startPrice;
        [SerializeField] private float priceMultiplier;

        [SerializeField] private float startDuration;
        [SerializeField] private float durationMultiplier;

        [SerializeField] private float startValue;
        [SerializeField] private float valueMultiplier;

        #region Properties

        public Sprite Icon => icon;
        public SoundType BoostActivateSound => boostActivateSound;
        public SoundType BoostDeactivateSound => boostDeactivateSound;

        public override string UpgradeID
        {
            get
            {
                if (!string.IsNullOrEmpty(cachedCustomUpgradeID))
                    return cachedCustomUpgradeID;

                // The enum name is cached on first read and returned from then on.
                return cachedCustomUpgradeID = customUpgradeID.ToString();
            }
        }

        #endregion

        [Button("Generate", ButtonStyle.Box)]
        private void Generate()
        {
            var itPrice = startPrice;
            var itValue = startValue;
            var itDuration = startDuration;
            var itPriceMultiplier = priceMultiplier;
            var itValueMultiplier = valueMultiplier;
            var itDurationMultiplier = durationMultiplier;

            foreach (var upgradeItem in GetItems())
            {
                // With startPrice 100 and priceMultiplier 1.5, the levels get 100, 150, 225, then
                // 337 as the cast drops the fraction of 337.5.
                upgradeItem.upgradePrice.amount = (int)itPrice;
                // Subtracting the remainder cuts to about two decimals, so 2.567 becomes roughly
                // 2.56; float rounding can leave tiny errors.
                upgradeItem.SetDuration(itDuration - itDuration % .01f);
                upgradeItem.SetValue(itValue - itValue % .01f);

                // Multipliers apply after each level, so the first level uses the start values
                // unchanged.
                itPrice *= itPriceMultiplier;
                itDuration *= itDurationMultiplier;
                itValue *= itValueMultiplier;
            }
        }
    }
}
