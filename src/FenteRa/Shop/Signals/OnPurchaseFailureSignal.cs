/*
 * Signal carrying the product and the reason a purchase failed.
 */
using SELNOMEX.Purchases.API.Data;

namespace FenteRa.Shop.Signals
{
    public struct OnPurchaseFailureSignal
    {
        public ProductInfo productInfo;
        public PurchaseFailureType failureType;
    }
}
