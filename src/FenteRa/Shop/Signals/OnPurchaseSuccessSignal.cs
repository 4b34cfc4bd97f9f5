using SELNOMEX.Purchases.API.Data;

namespace FenteRa.Shop.Signals
{
    /// <summary>
    /// Raised after a bought or restored product was granted and saved.
    /// </summary>
    public struct OnPurchaseSuccessSignal
    {
        public ProductInfo productInfo;
        public TransactionType transactionType;
    }
}
