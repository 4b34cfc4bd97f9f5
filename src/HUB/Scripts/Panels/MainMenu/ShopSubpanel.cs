/*
 * Shop page of the main scroll. Start waits frame by frame until MApi reports purchases
 * initialised, then fills the page once. It sets three energy banner slots, adds one slot per
 * currency pack and one slot per exchange offer that does not buy energy. While enabled it listens
 * on the Zenject SignalBus for successful purchases and then decides again which energy banners
 * are shown.
 */
using System.Collections;
using Game.Shop.Config;
using Game.Shop.Products.InAppProducts;
using Game.Shop.UI.Slots;
using FenteRa.Api;
using FenteRa.Shop.Signals;
using UnityEngine;
using System.Linq;
using Core;
using Core.Application;
using Game.Shop.Products.CurrencyProducts;
using Game.Shop.Products.CurrencyProducts.Energy;
using Shared.Energy;
using Zenject;

namespace HUB.Scripts.Panels.MainMenu
{

    public class ShopSubpanel : MonoBehaviour, IScrollSnapElement
    {
        [SerializeField] private Transform verticalParent;
        [SerializeField] private Transform gridTopParent;
        [SerializeField] private Transform gridBottomParent;

        [Header("Configs")]
        [SerializeField] private EnergyConfig energyConfig;
        [SerializeField] private CurrencyPackConfig currencyPackConfig;
        [SerializeField] private CurrencyExchangeConfig currencyExchangeConfig;
        [SerializeField] private EnergyCurrencyPurchasesConfig energyPurchasesConfig;
        [SerializeField] private UnlimitedEnergyIAPConfig unlimitedEnergyConfig;

        [Header("Slots")]
        [SerializeField] private ShopSlot unlimitedEnergySlot;
        [SerializeField] private ShopSlot hcToEnergyRefillSlot;
        [SerializeField] private ShopSlot hcToEnergyIncreaseSlot;

        [Header("Prefabs")]
        [SerializeField] private ShopSlot currencyExchangeSlotPrefab;
        [SerializeField] private ShopSlot currencyPackSlotPrefab;

        [Inject] private SignalBus signalBus;

        private IEnumerator Start()
        {
            while (!MApi.Economy.PurchasesInitialized())
            {
                // Checks once per frame; Load runs only after purchases are initialised, and only
                // once, since Start runs once.
                yield return null;
            }
            
            Load();
        }

        private void OnEnable()
        {
            // Paired with the unsubscribe in OnDisable so the handler is registered at most once.
            signalBus.Subscribe<OnPurchaseSuccessSignal>(OnPurchaseSucceedHandler);
        }

        private void OnDisable()
        {
            signalBus.Unsubscribe<OnPurchaseSuccessSignal>(OnPurchaseSucceedHandler);
        }

        private void Load()
        {
            SetBigBanners();
            SetCurrencyPacks();
            SetCurrencyExchanges();
        }

        void SetBigBanners()
        {
            // FirstOrDefault gives null for an empty product list, and that null is what Set
            // receives.
            unlimitedEnergySlot.Set(unlimitedEnergyConfig.Products.FirstOrDefault());
             
            // The refill banner takes the first energy purchase that adds fuel and the increase
            // banner takes the first that raises the cap. A banner with no matching purchase
            // receives null.
            hcToEnergyRefillSlot.Set(energyPurchasesConfig.products.FirstOrDefault(x =>
                x.executeType == ExecuteType.AddFuel));
            
            hcToEnergyIncreaseSlot.Set(energyPurchasesConfig.products.FirstOrDefault(x =>
                x.executeType == ExecuteType.IncreaseCap));

            RefreshEnergyPanelsActive();
        }

        void RefreshEnergyPanelsActive()
        {
            // With unlimited energy every banner is hidden. Otherwise the unlimited and increase
            // banners show, and refill shows only when energy is not full: limited and full energy
            // shows two banners, limited and not full shows three.
            var unlimitedEnergyIsActive = App.Energy.IsUnlimited;
            var energyIsFull = App.Energy.IsEnergyFull;

            unlimitedEnergySlot.gameObject.SetActive(!unlimitedEnergyIsActive);
            
            hcToEnergyRefillSlot.gameObject.SetActive(!unlimitedEnergyIsActive && !energyIsFull);
            hcToEnergyIncreaseSlot.gameObject.SetActive(!unlimitedEnergyIsActive);
        }

        void OnPurchaseSucceedHandler(OnPurchaseSuccessSignal signal)
        {
            RefreshEnergyPanelsActive();
        }

        void SetCurrencyPacks()
        {
            var currencyPacks = currencyPackConfig.Products;

            for (int i = 0; i < currencyPacks.Count; i++)
            {
                var pack = currencyPacks[i];
                // Slots are added in config order and never removed, which depends on Load running
                // once.
                Instantiate(currencyPackSlotPrefab, gridTopParent).Set(pack);
            }
        }

        void SetCurrencyExchanges()
        {
            var allOffers = currencyExchangeConfig.GetOffers();

            for (int i = 0; i < allOffers.Count; i++)
            {
                var offer = allOffers[i];
                
                // Offers that buy energy are skipped, since energy is sold through the banner
                // slots instead.
                if(offer.toCurrency.id == energyConfig.EnergyCurrencyID)
                    continue;

                Instantiate(currencyExchangeSlotPrefab, gridBottomParent)
                    .Set(offer);
            }
        }

        public void OnScrollSnapElementSelected()
        {
            Analytics.OnShopWindowShow();
            // Marks the main menu as the source of this shop view.
            Analytics.SetShopWndowSource(Analytics.ShopWindowSource.MainMenu);
        }
    }
}
