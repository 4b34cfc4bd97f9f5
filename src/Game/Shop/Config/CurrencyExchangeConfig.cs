/*
 * Config asset listing the currency exchange offers edited in the inspector.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Shop.Products.CurrencyProducts;
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace Game.Shop.Config
{
    [CreateAssetMenu(fileName = "CurrencyExchangeConfig", menuName = "Shop/Currency Exchange Config")]
    public class CurrencyExchangeConfig : AbstractConfig
    {
        [SerializeField]
        private List<CurrencyExchange> data = new List<CurrencyExchange>();

        public List<CurrencyExchange> GetOffers()
        {
            // ToList returns a new list, so callers can reorder or remove entries without changing
            // the asset; the offer objects themselves are shared.
            return data.ToList();
        }
    }
}
