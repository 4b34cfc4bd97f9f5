/*
 * Config asset listing energy products bought with currency, looked up by the action they perform.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Shop.Products.CurrencyProducts.Energy;
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace Game.Shop.Config
{
    [CreateAssetMenu(fileName = "EnergyPurchasesConfig", menuName = "Shop/EnergyPurchasesConfig")]
    public class EnergyCurrencyPurchasesConfig : AbstractConfig
    {
        public List<EnergyCurrencyProduct> products = new List<EnergyCurrencyProduct>();

        public EnergyCurrencyProduct GetEnergyProductByItsType(ExecuteType executeType)
        {
            // Returns the first product with a matching executeType, or null if none matches;
            // later duplicates are ignored.
            return products.FirstOrDefault(p => p.executeType.Equals(executeType));
        }
    }
}
