using System;
using FenteRa.Api;

namespace FenteRa.Shop.Data
{
    /// <summary>
    /// A product bought with real money through the purchase model, which calls Execute on success.
    /// </summary>
    [Serializable]
    public abstract class InAppProduct : ProductBase
    {
        public string id;

        public override string Price => MApi.Economy.GetLocalizedPrice(id, false);

        public int BoughtCount => MApi.Economy.ProductBoughtCount(id);

        public override void Buy()
        {
            MApi.Economy.BuyProduct(id);
        }
    }
}
