/*
 * Looks up boost upgrade configs by boost type or by string id, returning the first match or null
 * when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SELNOMEX.Utils.Configs.API;

namespace Game.Boosts
{
    [CreateAssetMenu(fileName = "BoostsConfig", menuName = "Gameplay/Config/Boosts Config")]
    public class BoostsConfig : AbstractConfig
    {
        [SerializeField] private List<BoostUpgradeConfig> boosts = new List<BoostUpgradeConfig>();

        public BoostUpgradeConfig Get(BoostType type)
        {
            // UpgradeID is the enum name, so this gives the same result as
            // GetUpgradeConfig(type.ToString()).
            return boosts.FirstOrDefault(x => x.UpgradeID == type.ToString());
        }

        public BoostUpgradeConfig GetUpgradeConfig(string id)
        {
            return boosts.FirstOrDefault(x => x.UpgradeID == id);
        }
    }
}
