using System;

namespace FenteRa.Upgrades.Api
{
    /// <summary>
    /// The saved progress of one upgrade.
    /// </summary>
    [Serializable]
    public class UpgradeState
    {
        public string id;
        public int level;
        public bool unlocked;
    }
}
