using SELNOMEX.Purchases.API.Data;

namespace FenteRa.Shop.Signals
{
    /// <summary>
    /// Raised when a purchase starts.
    /// </summary>
    public struct OnPurchaseInitSignal
    {
        public ProductInfo productInfo;
    }
}
