// Stand-in for SELNOMEX.Purchases, the maker's billing front over the app stores (not available here).
// It answers unpaid: every purchase fails, unless a test sets HPurchases.SucceedPurchases.
using System;
using System.Collections.Generic;
using System.Linq;
using SELNOMEX.Purchases.API.Data;

namespace SELNOMEX.Purchases.API.Data
{
    public enum TransactionType
    {
        Buy,
        Restore
    }

    public enum PurchaseFailureType
    {
        UserCancelled,
        PaymentDeclined
    }

    public class ProductInfo
    {
        public ProductInfo(string productId)
        {
            ProductId = productId;
        }

        public string ProductId { get; }
        public int PriceInCents => 99;
    }
}

namespace SELNOMEX.Purchases.API
{
    public static class HPurchases
    {
        // For tests only; cleared on StandIn.Player.Reset.
        public static bool SucceedPurchases;

        private static List<string> productIds = new List<string>();

        public static bool IsInitialized { get; private set; }

        public static event Action<ProductInfo, TransactionType> OnPurchaseSucceeded;
        public static event Action<ProductInfo, PurchaseFailureType> OnPurchaseFailed;
        public static event Action OnRestoreFailed;

        static HPurchases()
        {
            StandIn.Player.Resetting += () =>
            {
                SucceedPurchases = false;
                IsInitialized = false;
                productIds.Clear();
                OnPurchaseSucceeded = null;
                OnPurchaseFailed = null;
                OnRestoreFailed = null;
            };
        }

        public static void Init(IEnumerable<string> ids)
        {
            productIds = ids.ToList();
            IsInitialized = true;
        }

        public static ProductInfo GetProductInfo(string productId)
        {
            return new ProductInfo(productId);
        }

        public static string GetLocalizedPrice(string productId, bool isoFormat)
        {
            return isoFormat ? "0.99 USD" : "$0.99";
        }

        public static bool IsProductAvailable(string productId)
        {
            return IsInitialized && productIds.Contains(productId);
        }

        public static void Purchase(string productId)
        {
            if (SucceedPurchases)
            {
                OnPurchaseSucceeded?.Invoke(GetProductInfo(productId), TransactionType.Buy);
            }
            else
            {
                OnPurchaseFailed?.Invoke(GetProductInfo(productId), PurchaseFailureType.PaymentDeclined);
            }
        }

        // Nothing was ever paid for, so there is nothing to restore.
        public static void RestorePurchases()
        {
            OnRestoreFailed?.Invoke();
        }
    }
}
