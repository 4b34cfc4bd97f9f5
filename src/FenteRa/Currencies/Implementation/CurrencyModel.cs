/*
 * Changes balances held in CurrencyData and fires OnCurrencyChangedSignal after each change;
 * nothing is persisted until Save is called.
 */
using FenteRa.Currencies.Api;
using FenteRa.Currencies.Signals;
using Zenject;

namespace FenteRa.Currencies.Implementation
{
    public class CurrencyModel : ICurrencyModel
    {
        private readonly CurrencyData currencyData;
        private readonly SignalBus signalBus;

        public CurrencyModel(CurrencyData currencyData, SignalBus signalBus)
        {
            this.currencyData = currencyData;
            this.signalBus = signalBus;
        }

        private void ChangeAmount(string id, int amount)
        {
            var currency = currencyData.Get(id);
            // Mutates the Currency object held in CurrencyData's list, so the next Save stores it,
            // and the signal carries that same object.
            currency.amount += amount;

            signalBus.Fire(new OnCurrencyChangedSignal
            {
                currency = currency
            });
        }

        public void AddCurrency(string id, int amount)
        {
            // No check on sign or size, so a negative amount lowers the balance, even below zero.
            ChangeAmount(id, amount);
        }

        public bool TryRemoveCurrency(string id, int amount)
        {
            // Example: with a balance of 50, removing 30 leaves 20, while removing 60 returns
            // false and changes nothing.
            if (IsEnough(id, amount) == false)
            {
                return false;
            }

            ChangeAmount(id, -amount);
            return true;
        }
        
        public Currency GetCurrency(string id)
        {
            return currencyData.Get(id);
        }

        public bool IsEnough(string id, int amount)
        {
            return currencyData.Get(id).amount >= amount;
        }

        public bool IsEnough(Currency priceCurrency)
        {
            return currencyData.Get(priceCurrency.id).amount >= priceCurrency.amount;
        }

        public void Save()
        {
            currencyData.Save();
        }
    }
}
