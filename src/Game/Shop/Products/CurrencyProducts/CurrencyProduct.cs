/*
 * Base for products priced in in-game currency. Buy removes the price and then runs Execute, or
 * calls OnFailed when the removal does not succeed.
 */
using FenteRa.Api;
using FenteRa.Currencies;
using FenteRa.Shop.Data;

namespace Game.Shop.Products.CurrencyProducts
{
    public abstract class CurrencyProduct : ProductBase
    {
        public Currency fromCurrency;

        public override string Price => fromCurrency.amount.ToString();

        /// <summary>
        /// Only checks the balance; Buy does not call it and relies on TryRemoveCurrency instead.
        /// </summary>
        public bool IsValid()
        {
            return MApi.Economy.HasEnough(fromCurrency);
        }

        public override void Buy()
        {
            if (MApi.Economy.TryRemoveCurrency(fromCurrency.id, fromCurrency.amount))
            {
                Execute();
                return;
            }

            OnFailed();
        }

        protected virtual void OnFailed()
        {
        }
    }
}
