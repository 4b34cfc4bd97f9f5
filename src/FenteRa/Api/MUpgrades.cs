/*
 * Forwards upgrade operations and config lookups to the upgrades model, which is resolved once in
 * the constructor. No logic is added here: TryUpgrade and TryUnlock return the model's success
 * result, and ForceUpgrade passes the target level on. Config access comes in two generic forms
 * constrained to UpgradeConfig and one untyped form returning IUpgradeConfig. MApi.Save calls Save
 * together with the other facades.
 */
using System.Collections.Generic;
using FenteRa.Upgrades.Api;
using JetBrains.Annotations;
using Zenject;

namespace FenteRa.Api
{
    public class MUpgrades
    {
        private readonly IUpgradesModel upgradesModel;

        public MUpgrades(DiContainer container)
        {
            upgradesModel = container.Resolve<IUpgradesModel>();
        }

        public bool TryUpgrade(string upgradeId)
        {
            return upgradesModel.TryUpgrade(upgradeId);
        }

        public void Reset(string upgradeId)
        {
            upgradesModel.Reset(upgradeId);
        }

        public void Save()
        {
            upgradesModel.Save();
        }
        
        public void ForceUpgrade(string upgradeID, int toLevel)
        {
            upgradesModel.ForceUpgrade(upgradeID, toLevel);
        }

        public int GetLevel(string upgradeID)
        {
            return upgradesModel.GetLevel(upgradeID);
        }

        public bool TryUnlock(string upgradeID)
        {
            return upgradesModel.TryUnlock(upgradeID);
        }
        
        public T GetConfig<T>(string upgradeID) where T : UpgradeConfig
        {
            return upgradesModel.GetConfig<T>(upgradeID);
        }
        
        public IUpgradeConfig GetConfig(string upgradeID)
        {
            return upgradesModel.GetConfig(upgradeID);
        }

        public List<T> GetConfigs<T>() where T : UpgradeConfig
        {
            return upgradesModel.GetConfigs<T>();
        }
    }
}
