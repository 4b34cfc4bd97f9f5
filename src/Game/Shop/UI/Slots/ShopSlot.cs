/*
 * Shop slot that shows one product and buys it when clicked.
 */
using Core.Application;
using Game.Shop.Products.CurrencyProducts;
using FenteRa.Shop.Data;
using UnityEngine;

namespace Game.Shop.UI.Slots
{
    public class ShopSlot : UIBaseShopSlot
    {
        private ProductBase offer;

        public void Set(ProductBase offer)
        {
            this.offer = offer;

            Setup(offer.title, offer.Price, offer.graphics,
                offer.description);

            // Only currency-priced products get a currency icon beside the price; other products
            // keep the plain price text.
            if (offer is CurrencyProduct currencyProduct && txtPrice != null)
            {
                txtPrice.SetCurrencySpriteType(App.Economy.GetCurrencyTypeById(currencyProduct.fromCurrency.id));
            }
        }

        protected override void OnClick()
        {
            base.OnClick();

            // Set must be called first, because offer stays null until then.
            offer.Buy();
        }
    }
}
