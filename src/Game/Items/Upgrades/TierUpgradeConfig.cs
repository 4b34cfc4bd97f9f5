/*
 * Upgrade config whose levels are TierItem entries, plus a display name and subname for the tier.
 */
using Game.Items.Api;
using FenteRa.Upgrades.Api;
using UnityEngine;

namespace Game.Items.Upgrades
{
    [CreateAssetMenu(fileName = "PlayerUpgradeConfig", menuName = "Upgrades/Player")]
    public class TierUpgradeConfig : UpgradeConfig<TierItem>
    {
        public string tierName;
        public string tierSubname;
    }
}
