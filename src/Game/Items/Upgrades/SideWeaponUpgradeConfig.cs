/*
 * Editor generator for side weapon upgrade levels, working like the main weapon one but writing
 * identical damage, range, fire rate, count and projectile config to both the left and right
 * GunData. The nested PerRangeData also serves MainWeaponUpgradeConfig. Prices and gun point types
 * each come from a separate button, so a full setup needs all three.
 */
using System.Collections.Generic;
using Game.Environment.GunManagement;
using Game.Items.Api;
using Game.Utils;
using FenteRa.Upgrades.Api;
using Game.Shooting.Config;
using UnityEngine;

namespace Game.Items.Upgrades
{
    [CreateAssetMenu(fileName = nameof(SideWeaponUpgradeConfig), menuName = "Upgrades/SideWeaponItem")]
    public class SideWeaponUpgradeConfig : UpgradeConfig<SideWeaponItem>
    {
        /// <summary>
        /// Pairs a projectile config with the span of level indexes it applies to.
        /// </summary>
        [System.Serializable]
        public class PerRangeData
        {
            public ProjectileConfig config;
            [Sirenix.OdinInspector.InlineProperty]
            public Game.Utils.MinMaxRange.MinMaxInt levelRange;
        }

        /// <summary>
        /// Searched in list order; the first entry whose range holds a level is used for it.
        /// </summary>
        public List<PerRangeData> perRangeData = new List<PerRangeData>();
        [SerializeField]
        private float damage;
        [SerializeField]
        private int effectiveRange;
        [SerializeField]
        private float fireRateSetting;
        [SerializeField]
        private float dmgChangePerLvl;
        [SerializeField]
        private float rangeChangePerLvl;
        [SerializeField]
        private float startingPrice;
        [SerializeField]
        private float priceMultiplier;
        [Sirenix.OdinInspector.Button("Generate", Sirenix.OdinInspector.ButtonStyle.Box)]
        private void Generate()
        {
            float dmg = damage;
            int rangeInt = effectiveRange;
            float fireRateLoc = fireRateSetting;
            // level is the zero-based lookup index; rangeLevel restarts at 1 in each new range and
            // becomes the count of guns on each side.
            int level = 0;
            int rangeLevel = 1;
            PerRangeData rangeData = null;
            foreach (SideWeaponItem item in GetItems())
            {
                PerRangeData currentRange = GetRangeData(level);
                // The comparison is by reference, so two separate entries with equal data still
                // count as a new range and reset the count.
                if (currentRange != rangeData)
                {
                    rangeLevel = 1;
                    rangeData = currentRange;
                }
                item.LeftGunData.damage = dmg;
                item.LeftGunData.effectiveRange = rangeInt;
                item.LeftGunData.fireRate = fireRateLoc;
                item.RightGunData.damage = dmg;
                item.RightGunData.effectiveRange = rangeInt;
                item.RightGunData.fireRate = fireRateLoc;
                // One shared count keeps both sides symmetric: the third level of a range gives
                // three guns on each side.
                int count = rangeLevel;
                item.LeftGunData.count = count;
                item.RightGunData.count = count;
                item.LeftGunData.projectileConfig = currentRange.config;
                item.RightGunData.projectileConfig = currentRange.config;
                dmg += dmgChangePerLvl;
                // Truncated each level: 10 × 1.15 gives 11, then 12, then 13.
                rangeInt = (int)(rangeInt * rangeChangePerLvl);
                level++;
                rangeLevel++;
            }
        }

        /// <summary>
        /// Returns the first entry whose levelRange contains the level, or null when none does.
        /// </summary>
        private PerRangeData GetRangeData(int level)
        {
            foreach (var perRange in perRangeData)
            {
                if (perRange.levelRange.IsInRange(level))
                {
                    return perRange;
                }
            }

            return null;
        }

        [Sirenix.OdinInspector.Button("Generate Price", Sirenix.OdinInspector.ButtonStyle.Box)]
        private void GeneratePrice()
        {
            float price = startingPrice;
            float multi = priceMultiplier;
            foreach (SideWeaponItem item in GetItems())
            {
                // Rounded down to a multiple of 5; the price stays a float, so the rounding never
                // compounds.
                item.upgradePrice.amount = (int)price - ((int)price % 5);
                price *= multi;
            }
        }

        /// <summary>
        /// Generate never sets pointType, so this button is what assigns the left and right point
        /// types to every level.
        /// </summary>
        [Sirenix.OdinInspector.Button("Set bullets direction", Sirenix.OdinInspector.ButtonStyle.Box)]
        private void SetBulletsDirection()
        {
            foreach (SideWeaponItem item in GetItems())
            {
                item.LeftGunData.pointType = GunPointType.SideLeft;
                item.RightGunData.pointType = GunPointType.SideRight;
            }
        }
    }
}
