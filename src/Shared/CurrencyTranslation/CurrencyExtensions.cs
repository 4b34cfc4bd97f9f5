/*
 * Extension checks that map a Currency's id to a CurrencyType through App.Economy and compare it
 * with one category each. A null currency is reported as belonging to none of them, so callers
 * need no separate null check.
 */
using FenteRa.Currencies;
using Core.Application;

namespace Shared.CurrencyTranslation
{
    public static class CurrencyExtensions
    {
        public static bool IsSoftCurrency(this Currency currency)
        {
            return currency != null && App.Economy.GetCurrencyTypeById(currency.id) == CurrencyType.SoftCurrency;
        }

        public static bool IsHardCurrency(this Currency currency)
        {
            return currency != null && App.Economy.GetCurrencyTypeById(currency.id) == CurrencyType.HardCurrency;
        }
        
        public static bool IsEnergy(this Currency currency)
        {
            return currency != null && App.Economy.GetCurrencyTypeById(currency.id) == CurrencyType.Energy;
        }
    }
}
