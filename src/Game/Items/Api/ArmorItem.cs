/*
 * Upgrade level entry carrying an armor multiplier, filled in by ArmorUpgradeConfig.Generate.
 */
using FenteRa.Upgrades.Api;

namespace Game.Items.Api
{
    [System.Serializable]
    public class ArmorItem : Item
    {
        public float armorMultiplier;
    }
}
