/*
 * Asset holding the energy panel's purchase id, created from the Hub config menu; the id starts
 * null.
 */
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace HUB.Scripts.Configs
{
    [CreateAssetMenu(fileName = "EnergyPanelConfig", menuName = "Hub/Config/EnergyPanelConfig")]
    public class EnergyPanelConfig : AbstractConfig
    {
        public string energyPurchaseId = null;
    }
}
