/*
 * Shop product that spends one currency to grant another and reports the trade to analytics.
 */
using Core;
using FenteRa.Api;
using FenteRa.Currencies;
using FenteRa.Shop.Data;
using Shared.WindowSystem.Popups;
using UnityEngine;

namespace Game.Shop.Products.CurrencyProducts
{
    [System.Serializable]
    public class CurrencyExchange : CurrencyProduct
    {
        public Currency toCurrency;
        public Analytics.ShopCashTradeType analyticsTradeType;

        public override void Execute()
        {
            // Runs only after CurrencyProduct.Buy has removed fromCurrency, so only the granted
            // side is added here.
            MApi.Economy.AddCurrency(toCurrency.id, toCurrency.amount);
            Analytics.ShopBuySoftCurrency(fromCurrency.amount, analyticsTradeType);
        }

        protected override void OnFailed()
        {
            base.OnFailed();
            // A failed trade is logged with zero spent, and then the player is told they cannot
            // afford it.
            Analytics.ShopBuySoftCurrency(0, analyticsTradeType);
            PopUpsManager.Instance.ShowCantAffordItemPopup();
        }
    }
}
