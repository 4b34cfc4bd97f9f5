/*
 * Lets game code work with CurrencyType values while MApi.Economy works with string ids. Each call
 * converts the value through CurrencyTranslationConfig, which the constructor fetches once, before
 * delegating. The constructor also subscribes to MApi.Economy currency changes and re-raises each
 * one as its CurrencyType.
 */
using FenteRa.Api;
using FenteRa.Currencies;

namespace Shared.CurrencyTranslation
{
    public class CurrencyWrapper
    {
        private readonly CurrencyTranslationConfig config;

        /// <summary>
        /// A plain delegate field, so assigning to it replaces earlier handlers while += adds to
        /// them.
        /// </summary>
        public UnityEngine.Events.UnityAction<CurrencyType> OnCurrencyChanged;
        
        private int currentCurrencyValue;

        public CurrencyWrapper()
        {
            config = MApi.Utils.GetConfig<CurrencyTranslationConfig>();
            MApi.Economy.OnCurrencyChanged += OnCurrencyChangedHandler;
        }

        public void AddCurrency(CurrencyType currencyType, int amount)
        {
            string currencyId = config.GetCurrencyId(currencyType);
            MApi.Economy.AddCurrency(currencyId, amount);
        }

        public bool TryRemoveCurrency(CurrencyType currencyType, int amount)
        {
            string currencyId = config.GetCurrencyId(currencyType);
            return MApi.Economy.TryRemoveCurrency(currencyId, amount);
        }

        public CurrencyType GetCurrencyTypeById(string currencyId)
        {
            return config.GetCurrencyType(currencyId);
        }

        public Currency GetCurrency(CurrencyType currencyType)
        {
            return MApi.Economy.GetCurrency(config.GetCurrencyId(currencyType));
        }

        private void OnCurrencyChangedHandler(Currency currency)
        {
            // An id missing from the config reaches listeners as Energy, through GetCurrencyType's
            // fallback.
            OnCurrencyChanged?.Invoke(config.GetCurrencyType(currency.id));
        }
    }
}
