using FenteRa.Currencies;
using FenteRa.Upgrades.Api;

namespace FenteRa.Upgrades.Signals
{
    /// <summary>
    /// Raised after an upgrade was paid, with the price that was paid.
    /// </summary>
    public struct ItemUpgradedSignal
    {
        public IUpgradeConfig upgradeConfig;
        public Currency price;
    }
}
