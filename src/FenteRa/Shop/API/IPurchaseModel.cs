/*
 * In-app purchases by product id: buy, count purchases, localized price, availability, readiness
 * and saving.
 */
namespace FenteRa.Shop.API
{
    public interface IPurchaseModel
    {
        void BuyProduct(string productID);
        int ProductBoughtCount(string productID);
        string GetLocalizedPrice(string productID, bool isoFormat);
        bool IsProductAvailable(string productID);
        bool IsInitialized();
        void Save();
    }
}
