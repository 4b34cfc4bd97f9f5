/*
 * Puts the currency and purchase models behind one object and turns their signal-bus events into
 * plain UnityAction callbacks. The constructor resolves both models and the SignalBus, then
 * subscribes one handler per signal. Each handler forwards a single field of its signal to the
 * matching public delegate. The other methods pass straight through to one model, so rules on
 * amounts, prices and availability live in those models.
 */
using System;
using FenteRa.Currencies;
using FenteRa.Currencies.Api;
using FenteRa.Currencies.Signals;
using FenteRa.Shop.API;
using FenteRa.Shop.Signals;
using JetBrains.Annotations;
using UnityEngine.Events;
using Zenject;

namespace FenteRa.Api
{
    public class MEconomy
    {
        private readonly ICurrencyModel currencyModel;
        private readonly IPurchaseModel purchaseModel;
        private readonly SignalBus signalBus;
        
        /// <summary>
        /// These are public delegate fields, so assigning with = replaces any listener already
        /// attached; combine listeners with += and remove them with -=.
        /// </summary>
        public UnityAction<Currency> OnCurrencyChanged;
        public UnityAction<string> OnPurchaseSucceed;

        public MEconomy(DiContainer container)
        {
            currencyModel = container.Resolve<ICurrencyModel>();
            purchaseModel = container.Resolve<IPurchaseModel>();

            signalBus = container.Resolve<SignalBus>();
            signalBus.Subscribe<OnCurrencyChangedSignal>(FireOnCurrencyChanged);
            signalBus.Subscribe<OnPurchaseSuccessSignal>(FireOnPurchaseSucceed);
        }

        public void BuyProduct(string productID)
        {
            purchaseModel.BuyProduct(productID);
        }

        public int ProductBoughtCount(string productID)
        {
            return purchaseModel.ProductBoughtCount(productID);
        }

        public string GetLocalizedPrice(string productID, bool isoForamt)
        {
            return purchaseModel.GetLocalizedPrice(productID, isoForamt);
        }

        public bool IsProductAvailable(string productID)
        {
            return purchaseModel.IsProductAvailable(productID);
        }

        public bool PurchasesInitialized()
        {
            return purchaseModel.IsInitialized();
        }

        public void AddCurrency(string id, int amount)
        {
            currencyModel.AddCurrency(id, amount);
        }

        public bool TryRemoveCurrency(string id, int amount)
        {
            return currencyModel.TryRemoveCurrency(id, amount);
        }

        public Currency GetCurrency(string id)
        {
            return currencyModel.GetCurrency(id);
        }

        public bool HasEnough(string id, int price)
        {
            return currencyModel.IsEnough(id, price);
        }
        
        public bool HasEnough(Currency currency)
        {
            return currencyModel.IsEnough(currency);
        }

        /// <summary>
        /// Saves currency state before purchase state.
        /// </summary>
        public void Save()
        {
            currencyModel.Save();
            purchaseModel.Save();
        }
        
        private void FireOnCurrencyChanged(OnCurrencyChangedSignal signal)
        {
            OnCurrencyChanged?.Invoke(signal.currency);
        }
        
        /// <summary>
        /// Callers get only the product id, taken from the signal's productInfo, and not the whole
        /// product record.
        /// </summary>
        private void FireOnPurchaseSucceed(OnPurchaseSuccessSignal signal)
        {
            OnPurchaseSucceed?.Invoke(signal.productInfo.ProductId);
        }
    }
}
