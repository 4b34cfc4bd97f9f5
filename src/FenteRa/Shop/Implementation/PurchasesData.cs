/*
 * Keeps bought product ids as one list under a single save key. The list is loaded once in the
 * constructor, grows in memory through Add, and is written back only when Save is called. A count
 * is how often an id appears in the list, so each repeat purchase adds another entry for the same
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRa.Data.Api;

namespace FenteRa.Shop.Implementation
{
    /// <summary>
    /// Saved purchases: one product id per purchase.
    /// </summary>
    public class PurchasesData
    {
        private const string SAVE_KEY = "purchases_data";
        private readonly IDataService dataService;
        private readonly DataWrapper data;

        public PurchasesData(IDataService dataService)
        {
            this.dataService = dataService;
            data = dataService.GetData<DataWrapper>(SAVE_KEY) ?? new DataWrapper();
        }

        public int GetCount(string productId)
        {
            // Scans the whole list, and an id that was never added counts as zero.
            return data.list.Count(x => x == productId);
        }

        public void Add(string productId)
        {
            data.list.Add(productId);
        }

        public void Save()
        {
            dataService.SaveData(data, SAVE_KEY);
        }

        [Serializable]
        private class DataWrapper
        {
            public List<string> list = new List<string>();
        }
    }
}
