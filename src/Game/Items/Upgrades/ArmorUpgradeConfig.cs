/*
 * Upgrade config whose editor Generate button fills its ArmorItem levels from four settings,
 * starting from the base values: each level multiplies the price by costMultiplier and the armor
 * multiplier by changePerLevel.
 */
using Game.Items.Api;
using FenteRa.Upgrades.Api;
using UnityEngine;

namespace Game.Items.Upgrades
{
    [CreateAssetMenu(fileName = "ArmorItemUpgrades", menuName = "Gameplay/Config/Upgrades/HealthItem")]
    public class ArmorUpgradeConfig : UpgradeConfig<ArmorItem>
    {
        [SerializeField]
        private float baseCost;
        [SerializeField]
        private float costMultiplier;
        [SerializeField]
        private float baseMultiplier;
        [SerializeField]
        private float changePerLevel;
        
        [Sirenix.OdinInspector.Button("Generate", Sirenix.OdinInspector.ButtonStyle.Box)]
        private void Generate()
        {
            float cost = baseCost;
            float multiplier = baseMultiplier;
            foreach (ArmorItem item in GetItems())
            {
                item.armorMultiplier = multiplier;
                // Rounded down to a multiple of 5: cost 1237.8 truncates to 1237, and subtracting
                // 1237 % 5 = 2 gives 1235. cost itself stays a float, so the rounding never
                // compounds across levels.
                item.upgradePrice.amount = (int)cost - ((int)cost % 5);
                multiplier *= changePerLevel;
                cost *= costMultiplier;
            }
        }
    }
}
