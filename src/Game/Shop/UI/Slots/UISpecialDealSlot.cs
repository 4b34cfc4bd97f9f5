/*
 * Slot for the current special deal. While enabled, it refreshes whenever that deal is purchased,
 * then disables its button and shows the ended marker once the deal has been bought.
 */
using Game.Shop.Config;
using FenteRa.Api;
using FenteRa.Shop.Signals;
using UnityEngine;
using Zenject;

namespace Game.Shop.UI.Slots
{
    public class UISpecialDealSlot : UIBaseShopSlot
    {
        [SerializeField] private SpecialDealConfig config;
        [SerializeField] private GameObject dealEndedObj;

        [Inject] private SignalBus signalBus;

        private Products.InAppProducts.SpecialDeal specialDeal;

        private void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable means a hidden slot ignores
            // purchases and is refreshed when it is shown again.
            signalBus.Subscribe<OnPurchaseSuccessSignal>(OnPurchaseSuccess);
            Setup();
        }

        private void OnDisable()
        {
            signalBus.Unsubscribe<OnPurchaseSuccessSignal>(OnPurchaseSuccess);
        }

        private void Setup()
        {
            // The deal is chosen again on each refresh, so a change in player level can show a
            // different deal.
            specialDeal = config.GetCurrent();
            var isBought = specialDeal.BoughtCount > 0;
            // Disabling only the Button component stops clicks without hiding the slot.
            button.enabled = !isBought;
            dealEndedObj.SetActive(isBought);
            Setup(specialDeal.title, specialDeal.Price, specialDeal.graphics);
        }

        private void OnPurchaseSuccess(OnPurchaseSuccessSignal signal)
        {
            // Purchases of other products leave the slot unchanged.
            if (signal.productInfo.ProductId != specialDeal.id)
            {
                return;
            }

            Setup();
        }


        protected override void OnClick()
        {
            base.OnClick();
            MApi.Economy.BuyProduct(specialDeal.id);
        }
    }
}
