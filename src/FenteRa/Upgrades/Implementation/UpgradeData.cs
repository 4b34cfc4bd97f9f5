/*
 * Holds the saved state of every upgrade in one list under a single save key, loaded in the
 * constructor and written only by Save. Get returns the live state object itself, so callers such
 * as UpgradesModel change it in place, and those changes reach storage on the next Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRa.Data.Api;
using FenteRa.Upgrades.Api;

namespace FenteRa.Upgrades.Implementation
{
    /// <summary>
    /// Saved upgrade progress, one state per upgrade id, made at level 0 on first request.
    /// </summary>
    public class UpgradeData
    {
        private const string SAVE_KEY = "upgrade_data";
        private readonly IDataService dataService;
        private readonly DataWrapper data;

        public UpgradeData(IDataService dataService)
        {
            this.dataService = dataService;
            data = dataService.GetData<DataWrapper>(SAVE_KEY) ?? new DataWrapper();
        }

        public UpgradeState Get(string id)
        {
            var state = data.list.FirstOrDefault(x => x.id == id);

            // An unknown id gets a new locked state at level 0, which is added to the list so that
            // later calls return this same object.
            if (state == null)
            {
                state = new UpgradeState {id = id};
                data.list.Add(state);
            }

            return state;
        }

        public void Save()
        {
            dataService.SaveData(data, SAVE_KEY);
        }

        [Serializable]
        private class DataWrapper
        {
            public List<UpgradeState> list = new List<UpgradeState>();
        }
    }
}
