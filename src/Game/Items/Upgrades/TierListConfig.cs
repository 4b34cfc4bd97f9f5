/*
 * Ordered list of tier configs with two lookups. GetTierIndex maps a tier to its position through
 * a dictionary built on the first call. GetCorrespondingTierUpgrade scans the tiers in order for
 * the first one whose items reference a given main weapon, side weapon or armor upgrade config.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Items.Api;
using SELNOMEX.Utils.Configs.API;
using FenteRa.Upgrades.Api;
using UnityEngine;

namespace Game.Items.Upgrades
{
    [CreateAssetMenu(fileName = nameof(TierListConfig), menuName = "Upgrades/Player/" + nameof(TierListConfig))]
    public class TierListConfig : AbstractConfig
    {
        [Sirenix.OdinInspector.AssetList]
        public List<TierUpgradeConfig> tiers = new List<TierUpgradeConfig>();

        /// <summary>
        /// Built on the first GetTierIndex call and kept afterwards, so later changes to tiers are
        /// not reflected in it.
        /// </summary>
        private Dictionary<TierUpgradeConfig, int> tierIndexes;

        public int GetTierIndex(TierUpgradeConfig tierConifg)
        {
            if (tierIndexes == null)
            {
                tierIndexes = BuildDictionary();
            }

            // The dictionary indexer throws KeyNotFoundException for a tier that isn't in the
            // list.
            return tierIndexes[tierConifg];
        }

        private Dictionary<TierUpgradeConfig, int> BuildDictionary()
        {
            var dictionary = new Dictionary<TierUpgradeConfig, int>();
            for (var i = 0; i < tiers.Count; ++i)
            {
                // Add throws ArgumentException if the same tier appears twice in the list.
                dictionary.Add(tiers[i], i);
            }

            return dictionary;
        }

        /// <summary>
        /// The earliest tier with a matching item wins. Any other config type, or no match at all,
        /// returns null.
        /// </summary>
        public TierUpgradeConfig GetCorrespondingTierUpgrade(IUpgradeConfig upgradeConfig)
        {
            if (upgradeConfig is MainWeaponUpgradeConfig mainWeaponCfg)
            {
                for (int i = 0; i < tiers.Count; ++i)
                {
                    // FirstOrDefault yields null when no item of this tier points at the config,
                    // and the scan moves on to the next tier.
                    var item = tiers[i].GetItems().FirstOrDefault(x => x.damageItem == mainWeaponCfg);
                    if (item != null)
                    {
                        return tiers[i];
                    }
                }
            }
            else if (upgradeConfig is SideWeaponUpgradeConfig sideWeaponCfg)
            {
                for (int i = 0; i < tiers.Count; ++i)
                {
                    var item = tiers[i].GetItems().FirstOrDefault(x => x.sideDamageItem == sideWeaponCfg);
                    if (item != null)
                    {
                        return tiers[i];
                    }
                }
            }
            else if (upgradeConfig is ArmorUpgradeConfig armorUpgradeCfg)
            {
                for (int i = 0; i < tiers.Count; ++i)
                {
                    var item = tiers[i].GetItems().FirstOrDefault(x => x.armorItem == armorUpgradeCfg);
                    if (item != null)
                    {
                        return tiers[i];
                    }
                }
            }
            return null;
        }
    }
}
