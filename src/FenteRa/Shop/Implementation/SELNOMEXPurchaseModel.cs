/*
 * Connects the shop to the static HPurchases store and reports each outcome as a SignalBus signal.
 * The constructor subscribes to the store's success, failure and restore-failure events, then
 * starts the store with the ids of the injected products. On success, the matching product's
 * Execute runs, the id is recorded in PurchasesData and saved at once, and only then does the
 * success signal fire. Price, availability and readiness queries are passed straight to
 * HPurchases.
 */
using System.Collections.Generic;
using System.Linq;
using FenteRa.Shop.API;
using FenteRa.Shop.Data;
using FenteRa.Shop.Signals;
using SELNOMEX.Purchases.API;
using SELNOMEX.Purchases.API.Data;
using Zenject;

namespace FenteRa.Shop.Implementation
{
    /// <summary>
    /// IPurchaseModel over HPurchases: grants, counts and saves what the store reports bought.
    /// </summary>
    public class SELNOMEXPurchaseModel : IPurchaseModel
    {
        private readonly List<InAppProduct> products;
        private readonly PurchasesData purchasesData;
        private readonly SignalBus signalBus;

        public SELNOMEXPurchaseModel(List<InAppProduct> products, PurchasesData purchasesData, SignalBus signalBus)
        {
            this.products = products;
            this.purchasesData = purchasesData;
            this.signalBus = signalBus;

            // The handlers are attached before Init, so any event that Init raises already has a
            // listener.
            HPurchases.OnPurchaseSucceeded += OnPurchaseSucceeded;
            HPurchases.OnPurchaseFailed += OnPurchaseFailed;
            HPurchases.OnRestoreFailed += OnRestoreFailed;
            HPurchases.Init(products.Select(x => x.id));
        }

        public void BuyProduct(string productID)
        {
            // The init signal fires before the store call, carrying whatever info HPurchases
            // reports for the id.
            signalBus.Fire(new OnPurchaseInitSignal {productInfo = HPurchases.GetProductInfo(productID)});
            HPurchases.Purchase(productID);
        }

        public int ProductBoughtCount(string productID)
        {
            return purchasesData.GetCount(productID);
        }

        public string GetLocalizedPrice(string productID, bool isoFormat)
        {
            return HPurchases.GetLocalizedPrice(productID, isoFormat);
        }

        public bool IsProductAvailable(string productID)
        {
            return HPurchases.IsProductAvailable(productID);
        }

        public bool IsInitialized()
        {
            return HPurchases.IsInitialized;
        }

        public void Save()
        {
            purchasesData.Save();
        }

        private void OnPurchaseSucceeded(ProductInfo productInfo, TransactionType transactionType)
        {
            // First throws if the store reports an id that is not among the injected products, so
            // nothing is recorded or signalled in that case.
            products.First(x => x.id == productInfo.ProductId).Execute();
            purchasesData.Add(productInfo.ProductId);
            Save();
            signalBus.Fire(new OnPurchaseSuccessSignal {productInfo = productInfo, transactionType = transactionType});
        }

        private void OnPurchaseFailed(ProductInfo productInfo, PurchaseFailureType failureType)
        {
            signalBus.Fire(new OnPurchaseFailureSignal {productInfo = productInfo, failureType = failureType});
        }

        private void OnRestoreFailed()
        {
            signalBus.Fire(new OnRestoreFailureSignal());
        }
    }
}
