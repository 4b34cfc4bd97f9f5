using System.Collections.Generic;
using FenteRa.Currencies;
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace FenteRa.Upgrades.Api
{
    /// <summary>
    /// An upgrade with zero-based levels. Its progress lives in State, which the upgrades model
    /// hands over from the saved data.
    /// </summary>
    public abstract class UpgradeConfig : AbstractConfig, IUpgradeConfig
    {
        [SerializeField] private string upgradeID;
        /// <summary>
        /// Unlocked from the start; otherwise the first upgrade unlocks it.
        /// </summary>
        [SerializeField] private bool unlocked;

        internal UpgradeState State { get; set; }

        public virtual string UpgradeID => upgradeID;
        public int CurrentLevel => State.level;
        public bool IsUnlocked => unlocked || State.unlocked;
        public abstract int MaxLevel { get; }
        public bool IsOnMaxLevel => CurrentLevel >= MaxLevel;

        protected abstract UpgradeItem CurrentItem { get; }

        /// <summary>
        /// The price of unlocking, or of the next level once unlocked.
        /// </summary>
        public Currency GetUpgradePrice()
        {
            return CurrentItem.upgradePrice;
        }

        public bool CanUpgrade()
        {
            return (!IsUnlocked || !IsOnMaxLevel) && CurrentItem.CanUpgrade();
        }
    }

    /// <summary>
    /// The levels are the items, in order.
    /// </summary>
    public abstract class UpgradeConfig<T> : UpgradeConfig where T : UpgradeItem
    {
        [SerializeField] private List<T> items = new List<T>();

        public T CurrentLevelItem => items[CurrentLevel];
        public override int MaxLevel => items.Count - 1;
        protected override UpgradeItem CurrentItem => CurrentLevelItem;

        public List<T> GetItems()
        {
            return items;
        }

        public T GetItem(int level)
        {
            return items[level];
        }
    }
}
