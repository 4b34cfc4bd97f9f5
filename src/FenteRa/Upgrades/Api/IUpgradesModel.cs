/*
 * Contract for paying for, unlocking, resetting and looking up upgrades by id; in UpgradesModel,
 * ForceUpgrade and Reset change only memory until Save is called.
 */
using System.Collections.Generic;

namespace FenteRa.Upgrades.Api
{
    public interface IUpgradesModel
    {
        bool TryUpgrade(string upgradeId);
        void Reset(string upgradeId);
        void Save();
        void ForceUpgrade(string upgradeID, int toLevel);
        int GetLevel(string upgradeID);
        bool TryUnlock(string upgradeID);
        T GetConfig<T>(string upgradeID) where T : UpgradeConfig;
        IUpgradeConfig GetConfig(string upgradeID);
        List<T> GetConfigs<T>() where T : UpgradeConfig;
    }
}
