/*
 * Editor generator for main weapon upgrade levels. Generate walks the levels in order, finds the
 * PerRangeData whose level range holds the level index, and writes damage, range, fire rate, point
 * type, gun count and projectile config into each item's GunData. Damage grows by a fixed step,
 * range grows by a factor with truncation, and fire rate stays fixed. GeneratePrice writes prices
 * separately.
 */
using System.Collections.Generic;
using Game.Environment.GunManagement;
using Game.Items.Api;
using FenteRa.Upgrades.Api;
using Game.Shooting.Config;
using UnityEngine;

namespace Game.Items.Upgrades
{
    [CreateAssetMenu(fileName = nameof(MainWeaponUpgradeConfig), menuName = "Upgrades/MainWeaponItem")]
    public class MainWeaponUpgradeConfig : UpgradeConfig<MainWeaponItem>
    {
        /// <summary>
        /// Checked in list order, so when level ranges overlap the first matching entry wins.
        /// </summary>
        public List<SideWeaponUpgradeConfig.PerRangeData> perRangeData = new List<SideWeaponUpgradeConfig.PerRangeData>();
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
            // level is the zero-based index used to look up the range; rangeLevel counts levels
            // within the current range from 1 and becomes the gun count.
            int level = 0;
            int rangeLevel = 1;
            SideWeaponUpgradeConfig.PerRangeData rangeData = null;
            foreach (MainWeaponItem item in GetItems())
            {
                SideWeaponUpgradeConfig.PerRangeData currentRange = GetRangeData(level);
                if (currentRange == null)
                {
                    // Generation stops at the first level with no range; earlier items keep their
                    // new values and later ones are left as they were.
                    Debug.LogWarning("Missing PerRangeData!");
                    return;
                }

                // A new range entry resets the count: if levels 0–2 fall in one entry and 3–5 in
                // the next, counts run 1, 2, 3, 1, 2, 3.
                if (currentRange != rangeData)
                {
                    rangeLevel = 1;
                    rangeData = currentRange;
                }
                item.MainGunData.damage = dmg;
                item.MainGunData.effectiveRange = rangeInt;
                item.MainGunData.fireRate = fireRateLoc;
                item.MainGunData.damage = dmg;
                item.MainGunData.effectiveRange = rangeInt;
                item.MainGunData.fireRate = fireRateLoc;
                item.MainGunData.pointType = GunPointType.Main;
                item.MainGunData.count = rangeLevel;
                item.MainGunData.projectileConfig = currentRange.config;
                dmg += dmgChangePerLvl;
                // Truncated every level: range 10 with factor 1.15 gives 11, then 12 (from 12.65),
                // then 13 (from 13.8). A small factor can stall: 10 × 1.05 = 10.5 truncates back
                // to 10.
                rangeInt = (int)(rangeInt * rangeChangePerLvl);
                level++;
                rangeLevel++;
            }
        }

        /// <summary>
        /// Returns the first entry whose levelRange contains the level, or null when none does.
        /// </summary>
        private SideWeaponUpgradeConfig.PerRangeData GetRangeData(int level)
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
            float multiplier = priceMultiplier;
            foreach (MainWeaponItem item in GetItems())
            {
                // Rounded down to a multiple of 5, as in the armor config; the float price keeps
                // its fraction so rounding doesn't accumulate.
                item.upgradePrice.amount = (int)price - ((int)price % 5);
                price *= multiplier;
            }
        }
    }
}
