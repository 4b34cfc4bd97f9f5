using System;
using FenteRa.Currencies;

namespace FenteRa.Upgrades.Api
{
    /// <summary>
    /// One level of an upgrade; its price buys the way from this level to the next.
    /// </summary>
    [Serializable]
    public class UpgradeItem
    {
        public Currency upgradePrice;

        public virtual bool CanUpgrade()
        {
            return true;
        }
    }
}
