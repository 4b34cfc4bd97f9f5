/*
 * In-app bundle that grants several currencies and unlocks a list of upgrades. It is offered only
 * when the player's level falls inside its range.
 */
using System.Collections.Generic;
using Game.Utils.MinMaxRange;
using FenteRa.Api;
using FenteRa.Currencies;
using Sirenix.OdinInspector;

namespace Game.Shop.Products.InAppProducts
{
    [System.Serializable]
    public class SpecialDeal : FenteRa.Shop.Data.InAppProduct
    {
        public List<Currency> currencies = new List<Currency>();
        public List<string> upgradeIds = new List<string>();

        /// <summary>
        /// Read by SpecialDealConfig.GetCurrent to pick this deal for the player's level.
        /// </summary>
        [InlineProperty]
        public MinMaxInt levelRange;

        public override void Execute()
        {
            HandleCurrencies();
            HandleItems();
        }

        private void HandleCurrencies()
        {
            foreach (var currency in currencies)
            {
                MApi.Economy.AddCurrency(currency.id, currency.amount);
            }
        }

        private void HandleItems()
        {
            foreach (var id in upgradeIds)
            {
                // The unlock result is ignored, so an upgrade that cannot be unlocked does not
                // stop the remaining ones.
                MApi.Upgrades.TryUnlock(id);
            }
        }
    }
}
