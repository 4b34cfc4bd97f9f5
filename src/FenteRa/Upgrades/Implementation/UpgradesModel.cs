/*
 * Runs upgrade purchases against the configs. The constructor gives each config its live
 * UpgradeState from UpgradeData, so configs and saved data share the same objects. TryUpgrade
 * checks the config and takes the price from the currency model. It then raises the level or
 * unlocks the upgrade, saves, and fires a signal. TryUnlock unlocks for free. ForceUpgrade and
 * Reset only clamp the level and leave saving to the caller. Lookups match on UpgradeID and take
 * the first config found.
 */
using System.Collections.Generic;
using System.Linq;
using FenteRa.Currencies.Api;
using FenteRa.Upgrades.Api;
using FenteRa.Upgrades.Signals;
using UnityEngine;
using Zenject;

namespace FenteRa.Upgrades.Implementation
{
    /// <summary>
    /// Pays for upgrades through the currency model and keeps their progress in UpgradeData.
    /// </summary>
    public class UpgradesModel : IUpgradesModel
    {
        private readonly List<UpgradeConfig> configs;
        private readonly UpgradeData upgradeData;
        private readonly ICurrencyModel currencyModel;
        private readonly SignalBus signalBus;

        public UpgradesModel(List<IUpgradeConfig> configs, UpgradeData upgradeData, ICurrencyModel currencyModel,
            SignalBus signalBus)
        {
            // Cast throws if any injected config is not an UpgradeConfig.
            this.configs = configs.Cast<UpgradeConfig>().ToList();
            this.upgradeData = upgradeData;
            this.currencyModel = currencyModel;
            this.signalBus = signalBus;

            foreach (var config in this.configs)
            {
                // Configs that share an id receive the same state object.
                config.State = upgradeData.Get(config.UpgradeID);
            }
        }

        /// <summary>
        /// A locked upgrade is unlocked by paying, an unlocked one goes up a level.
        /// </summary>
        public bool TryUpgrade(string upgradeId)
        {
            var config = GetConfig<UpgradeConfig>(upgradeId);

            // A locked upgrade passes this check even at max level, because the first payment only
            // unlocks it.
            if (!config.CanUpgrade())
            {
                return false;
            }

            var price = config.GetUpgradePrice();

            // If the currency can't be removed, nothing changes and only the unaffordable signal
            // goes out.
            if (!currencyModel.TryRemoveCurrency(price.id, price.amount))
            {
                signalBus.Fire(new ItemUnaffordableSignal());
                return false;
            }

            // Example: an unlocked upgrade at level 1 of max 3 pays item 1's price and moves to
            // level 2, while a locked one at level 0 pays item 0's price and stays at level 0.
            if (config.IsUnlocked)
            {
                config.State.level++;
            }
            else
            {
                Unlock(config);
            }

            Save();
            signalBus.Fire(new ItemUpgradedSignal {upgradeConfig = config, price = price});
            return true;
        }

        public void Reset(string upgradeId)
        {
            ForceUpgrade(upgradeId, 0);
        }

        public void Save()
        {
            upgradeData.Save();
        }

        public void ForceUpgrade(string upgradeID, int toLevel)
        {
            var config = GetConfig<UpgradeConfig>(upgradeID);
            // Example: with MaxLevel 4, toLevel 7 sets level 4 and toLevel -1 sets level 0;
            // neither saves nor signals.
            config.State.level = Mathf.Clamp(toLevel, 0, config.MaxLevel);
        }

        public int GetLevel(string upgradeID)
        {
            return GetConfig(upgradeID).CurrentLevel;
        }

        /// <summary>
        /// Unlocks for free, as a purchase that grants the upgrade does.
        /// </summary>
        public bool TryUnlock(string upgradeID)
        {
            var config = GetConfig<UpgradeConfig>(upgradeID);

            if (config.IsUnlocked)
            {
                return false;
            }

            Unlock(config);
            Save();
            return true;
        }

        private void Unlock(UpgradeConfig config)
        {
            config.State.unlocked = true;
            signalBus.Fire(new OnItemUnlockedSignal());
        }

        public T GetConfig<T>(string upgradeID) where T : UpgradeConfig
        {
            // An unknown id, or a config that is not a T, yields null.
            return configs.FirstOrDefault(x => x.UpgradeID == upgradeID) as T;
        }

        public IUpgradeConfig GetConfig(string upgradeID)
        {
            return GetConfig<UpgradeConfig>(upgradeID);
        }

        public List<T> GetConfigs<T>() where T : UpgradeConfig
        {
            return configs.OfType<T>().ToList();
        }
    }
}
