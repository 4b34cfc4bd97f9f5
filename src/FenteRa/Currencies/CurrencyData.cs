/*
 * Holds every currency balance in one saved list: the constructor loads it through IDataService
 * and adds a zero entry for each configured id not yet saved. Changes stay in memory until Save
 * writes the whole list back under the same key.
 */
using FenteRa.Data.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteRa.Currencies
{
    [Serializable]
    public class CurrencyData
    {
        public const string DEFAULT_SAVE_KEY = "currency_data";
        private readonly DataWrapper currencies;
        private readonly IDataService dataService;
        private readonly string saveKey;

        public CurrencyData(CurrencyConfig config, IDataService dataService, string saveKey = DEFAULT_SAVE_KEY)
        {
            this.dataService = dataService;
            this.saveKey = saveKey;
            currencies = dataService.GetData<DataWrapper>(saveKey);

            if (currencies == null)
            {
                currencies = new DataWrapper();
            }

            foreach (var template in config.GetAll())
            {
                // Saved balances are kept as they are, and saved entries for ids no longer in the
                // config are not removed.
                if (currencies.list.All(x => x.id != template.id))
                {
                    currencies.list.Add(new Currency {id = template.id, amount = 0});
                }
            }
        }

        public Currency Get(string id)
        {
            // First throws InvalidOperationException for an id not in the list, which after Clear
            // means every id.
            return currencies.list.First(x => x.id == id);
        }

        public void Clear()
        {
            currencies.list.Clear();
        }

        public void Save()
        {
            dataService.SaveData(currencies, saveKey);
        }


        [Serializable]
        private class DataWrapper
        {
            public List<Currency> list = new List<Currency>();
        }
    }
}
