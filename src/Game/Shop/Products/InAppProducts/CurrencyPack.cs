/*
 * In-app product whose Execute adds a fixed amount of one currency to the player's balance.
 */
using FenteRa.Api;
using FenteRa.Currencies;
using FenteRa.Shop.Data;
using UnityEngine;

namespace Game.Shop.Products.InAppProducts
{
    [System.Serializable]
    public class CurrencyPack : InAppProduct
    {
        public Currency currency;

        public override void Execute()
        {
            MApi.Economy.AddCurrency(currency.id, currency.amount);
        }
    }
}
