/*
 * Editor-created asset listing the currency ids that CurrencyData must hold a balance for.
 */
using SELNOMEX.Utils.Configs.API;
using System.Collections.Generic;

namespace FenteRa.Currencies
{
    [UnityEngine.CreateAssetMenu(fileName = "CurrencyConfig", menuName = "Meta/Config/Currency/CurrencyConfig")]
    public class CurrencyConfig : AbstractConfig
    {
        [UnityEngine.SerializeField] private List<CurrencyTemplate> currencyTemplates = new List<CurrencyTemplate>();

        public List<CurrencyTemplate> GetAll()
        {
            // Returns a copy, so callers adding or removing entries leave the asset's list
            // unchanged.
            return new List<CurrencyTemplate>(currencyTemplates);
        }

        public void Add(CurrencyTemplate template)
        {
            currencyTemplates.Add(template);
        }
    }
}
