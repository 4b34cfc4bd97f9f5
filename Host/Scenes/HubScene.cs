/*
 * Builds the hub scene in code: a scene context with its UI installer, a 1080 by 1920 canvas with
 * a PanelManager, a main menu whose horizontal scroll snap holds the Tech, Home, Armory and Shop
 * pages with a navigation tab each, an upper panel, the options, energy and exit panels, and the
 * popups. Objects come from Wire.Obj and components from Add, and Set fills serialized fields by
 * name. Each name string must match a field of the component or one of its bases, or the build
 * throws.
 */
using Game.Boosts;
using Game.Shop.Config;
using Game.Shop.UI.Slots;
using Game.UI.TextDialogues;
using Game.UI.Widgets;
using Game.UI.Widgets.TextDialogues;
using HUB.Scripts;
using HUB.Scripts.Buttons;
using HUB.Scripts.Garage;
using HUB.Scripts.Panels;
using HUB.Scripts.Panels.MainMenu;
using HUB.Scripts.Panels.Options;
using HUB.Scripts.Popups;
using HUB.Scripts.Widgets.SpriteTexts;
using HUB.Scripts.Widgets.Upgrades;
using Shared.Energy;
using Shared.Helpers.IconManager;
using Shared.Installers;
using Shared.WindowSystem;
using Shared.WindowSystem.Popups;
using Shared.WindowSystem.Views;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Zenject;
using static Host.UiParts;
using static Host.Wire;

namespace Host
{
    // The hub: main menu pages (Tech, Home, Armory, Shop) and their tabs, upper panel, options, energy and exit
    // panels, popups and the scene context with UIInstaller.
    public static class HubScene
    {
        /// <summary>
        /// Hands Build to Player under the scene name HUB, the same name ScenesLoader loads.
        /// </summary>
        public static void Register() => Player.RegisterScene("HUB", Build);

        private static void Build()
        {
            var context = Obj("HubContext");
            // The UIInstaller sits on the same object as the SceneContext and is put into its
            // installer list, so the context runs it.
            Add<SceneContext>(context).Installers.Add(Add<UIInstaller>(context));

            var canvas = Obj("HubCanvas");
            canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1080, 1920);
            Add<Canvas>(canvas);
            var panels = Add<PanelManager>(canvas);
            Transform root = canvas.transform;

            var menu = Panel<MainMenuPanel>("MainMenu", root, "MainMenu", true);
            var snap = Add<HorizontalScrollSnap>(Obj("Pages", menu.transform));
            Transform tabs = Obj("Tabs", menu.transform).transform;
            // exitPanelID holds Exit, the same id the Exit panel gets below.
            Set(menu, "scrollSnap", snap, "menuParent", tabs, "menuBgEffect", Obj("MenuBgEffect", menu.transform).transform,
                "panelManager", panels, "exitPanelID", "Exit");

            // Pages become children of the snap in the order Tech, Home, Armory, Shop, and the tab
            // loop and StartingScreen below follow that order.
            BuildTech(snap.transform);
            var home = BuildHome(snap.transform, panels);
            // The page-change event is hooked only after BuildHome returns the home subpanel, and
            // it passes the new page index on.
            snap.OnSelectionPageChangedEvent.AddPersistentListener(home, (h, i) => h.OnSelectionChanged(i));
            BuildGarage(snap.transform);
            BuildShop(snap.transform);
            // Counting from zero, page 1 is Home, the second page built above.
            snap.StartingScreen = 1;
            foreach (string page in new[] { "Tech", "Home", "Armory", "Shop" })
            {
                var tab = Obj(page + "Tab", tabs);
                // All arguments are evaluated before Add runs, so the LayoutElement, the Button
                // and the On, Off and Icon children already exist when the ScrollNavigationButton
                // is added. Active tabs are 300 by 220 and inactive ones 200 by 180.
                var nav = Add<ScrollNavigationButton>(tab, "scrollSnap", snap, "layoutElement", Add<LayoutElement>(tab),
                    "button", Add<Button>(tab), "activeContent", Obj(page + "TabOn", tab), "inactiveContent", Obj(page + "TabOff", tab),
                    "iconRect", Obj(page + "TabIcon", tab).AddComponent<RectTransform>(), "activeWidth", 300, "activeHeight", 220,
                    "inactiveWidth", 200, "inactiveHeight", 180, "activePositionYChange", 40f);
                // The Button added above sends its clicks to the tab's own navigation button.
                tab.GetComponent<Button>().onClick.AddPersistentListener(nav, n => n.OnClick());
            }

            var upper = Panel<UpperPanel>("UpperPanel", root, "UpperPanel", true);
            // One sprites database serves all three icons, and each SpriteSetter gets the currency
            // name, e.g. SoftCurrency, as its id.
            var sprites = Resources.Load<SpritesDatabase>("Configs/UI/SpritesDatabase");
            foreach (string currency in new[] { "SoftCurrency", "HardCurrency", "Energy" })
            {
                var icon = Obj(currency + "Icon", upper.transform);
                Add<Image>(icon);
                Add<SpriteSetter>(icon, "id", currency, "database", sprites);
            }
            var counter = Obj("EnergyCounter", upper.transform);
            var timer = Obj("EnergyTimer", counter);
            // The timer label is a child of EnergyTimer, which is itself passed as the counter's
            // container.
            Add<EnergyRenewCounter>(counter, "timerLabel", Text("EnergyTimerLabel", timer), "container", timer);

            var options = Panel<OptionsPanel>("Options", root, "Options");
            // The target is typed as UIElement, so the listener calls UIElement's Activate on the
            // options panel. The close button further down does the same with Deactivate.
            Button<UIElement>("OptionsButton", upper, options, p => p.Activate());
            // m_IsOn is the Toggle's serialized field and is written by reflection, so no property
            // setter or value-changed event runs. Both toggles start on.
            Add<MusicToggle>(Add<Toggle>(Obj("MusicToggle", options.transform), "m_IsOn", true).gameObject);
            Add<SfxToggle>(Add<Toggle>(Obj("SoundToggle", options.transform), "m_IsOn", true).gameObject);
            Add<InputSensitivitySlider>(Add<Slider>(Obj("SensitivitySlider", options.transform), "minValue", 0.5f, "maxValue", 2f, "m_Value", 1f).gameObject);
            Set(options, "moreGamesButton", Button("MoreGamesButton", options), "RestoreIOSButton", Button("RestoreButton", options));
            Button<UIElement>("OptionsCloseButton", options, options, p => p.Deactivate());

            // The energy and exit panels start closed and, with open false, are not persistent
            // either. Each has only a text and a close button.
            var energy = Panel<PanelBase>("Energy", root, "Energy");
            Text("EnergyText", energy, "Out of fuel! Wait for it to renew or refill it in the shop.");
            Button<UIElement>("EnergyCloseButton", energy, energy, p => p.Deactivate());

            var exit = Panel<PanelBase>("Exit", root, "Exit");
            Text("ExitText", exit, "Quit the game?");
            Button<UIElement>("ExitCloseButton", exit, exit, p => p.Deactivate());

            BuildPopups();
        }

        private static void BuildTech(Transform pages)
        {
            var tech = Obj("TechPage", pages);
            // The tech text label carries the TextsDictionary, and the subpanel and the button
            // trigger on that label both use the key tech_guy.
            var texts = Add<TextsDictionary>(Text("TechText", tech).gameObject,
                "config", Resources.Load<TextsDictionaryConfig>("Configs/UI/TechTexts"));
            Add<TechSubpanel>(tech, "textsDictionary", texts, "techGuyTextsKey", "tech_guy");
            Add<TextsDictionaryButtonTrigger>(texts.gameObject, "textsDictionary", texts, "button", Add<Button>(texts.gameObject),
                "keyToTrigger", "tech_guy");
            // The five boosts with an upgrade; a portal's boost has none.
            foreach (string boost in new[] { "Score", "Damage", "Magnet", "Nitro", "Health" })
            {
                var slot = Obj(boost + "Slot", tech);
                var button = UpgradeButton(boost + "UpgradeButton", slot);
                // Each boost's config path ends in its name, e.g. Configs/Upgrades/Boosts/Score.
                // The price label is a child of the upgrade button.
                Add<UITechUpgradeSlot>(slot, "icon", Add<Image>(Obj(boost + "Icon", slot)), "btnUpgrade", button,
                    "txtUpgradeLevel", Text(boost + "Level", slot), "txtUpgradeButton", Text(boost + "Price", button.gameObject),
                    "txtHeaderLabel", Text(boost + "Name", slot),
                    "config", Resources.Load<BoostUpgradeConfig>("Configs/Upgrades/Boosts/" + boost));
            }
        }

        private static MainHubSubpanel BuildHome(Transform pages, PanelManager panels)
        {
            var home = Obj("HomePage", pages);
            return Add<MainHubSubpanel>(home, "tierSlot", TierSlot("HomeTier", home.transform),
                "playButton", Button("PlayButton", home), "panelManager", panels);
        }

        private static void BuildGarage(Transform pages)
        {
            var garage = Panel<GaragePanel>("ArmoryPage", pages, "Garage", true);
            // This is set after Panel, so setOnTopOnStart is false even though the page starts
            // open.
            Set(garage, "setOnTopOnStart", false);
            var tierSnap = Add<HorizontalScrollSnap>(Obj("Tiers", garage.transform));
            // The tier snap's content and dot pagination are set explicitly to its own children,
            // unlike the main menu snap.
            tierSnap.Content = Obj("TierSlots", tierSnap.gameObject).transform;
            tierSnap.Pagination = Obj("TierDots", tierSnap.gameObject).transform;
            tierSnap.OnSelectionPageChangedEvent.AddPersistentListener(garage, (g, i) => g.OnPageChanged(i));
            Button("TierPrevButton", garage, tierSnap, s => s.PreviousScreen());
            Button("TierNextButton", garage, tierSnap, s => s.NextScreen());
            UITierSlot slotPrefab;
            using (Player.PrefabScope())
            {
                // The tier slot is made with a null parent inside PrefabScope and handed to
                // GarageObjects as slotComponent.
                slotPrefab = TierSlot("TierSlot", null);
            }
            var objects = Add<GarageObjects>(Obj("GarageObjects", garage.transform), "content", tierSnap.Content, "slotComponent", slotPrefab,
                "paginationSlot", Add<Toggle>(Obj("TierDot", tierSnap.Pagination)), "paginationContent", tierSnap.Pagination);

            var upgrades = Obj("Upgrades", garage.transform);
            // Widget("Armor", ...) makes ArmorUpgrade holding ArmorUpgradeButton, ArmorLevel and
            // ArmorPrice.
            var view = Add<GarageUpgradesView>(upgrades, "healthUpgradeWidget", Widget("Armor", upgrades),
                "gunUpgradeWidget", Widget("Gun", upgrades), "sidegunUpgradeWidget", Widget("SideGun", upgrades));
            var locked = Obj("LockedTier", garage.transform);
            var lockedView = Add<LockedTierView>(locked, "buyTierButton", UpgradeButton("BuyTierButton", locked),
                "priceLabel", Price("TierPrice", locked), "lockedItemInfoLabel", Text("TierLockedInfo", locked));
            Set(garage, "scrollSnap", tierSnap, "garageObjects", objects, "upgradesView", view, "lockedTierView", lockedView,
                "textTierName", Text("TierName", garage));
        }

        private static void BuildShop(Transform pages)
        {
            var shop = Obj("ShopPage", pages);
            ShopSlot exchange, pack;
            using (Player.PrefabScope())
            {
                // Both shop slots come from Slot with a null parent, which makes a bare root
                // object instead of calling Obj.
                exchange = Slot<ShopSlot>("ExchangeSlot", null);
                pack = Slot<ShopSlot>("PackSlot", null);
            }
            var deal = Slot<UISpecialDealSlot>("SpecialDealSlot", shop);
            // The deal-ended object starts inactive, and the button is the one Slot added to the
            // deal's root.
            Set(deal, "config", Resources.Load<SpecialDealConfig>("Configs/Shop/SpecialDealConfig"), "dealEndedObj", Obj("SpecialDealEnded", deal.gameObject, false),
                "button", deal.GetComponent<Button>());
            // Arguments run in order, so the page's children end up as SpecialDealSlot, PacksGrid,
            // ExchangeGrid, UnlimitedEnergySlot, RefillEnergySlot, MoreEnergySlot.
            Add<ShopSubpanel>(shop, "verticalParent", shop.transform, "gridTopParent", Obj("PacksGrid", shop).transform,
                "gridBottomParent", Obj("ExchangeGrid", shop).transform,
                "energyConfig", Resources.Load<EnergyConfig>("Configs/Meta/EnergyConfig"),
                "currencyPackConfig", Resources.Load<CurrencyPackConfig>("Configs/Shop/CurrencyPackConfig"),
                "currencyExchangeConfig", Resources.Load<CurrencyExchangeConfig>("Configs/Shop/CurrencyExchangeConfig"),
                "energyPurchasesConfig", Resources.Load<EnergyCurrencyPurchasesConfig>("Configs/Shop/EnergyCurrencyPurchasesConfig"),
                "unlimitedEnergyConfig", Resources.Load<UnlimitedEnergyIAPConfig>("Configs/Shop/UnlimitedEnergyIAPConfig"),
                "unlimitedEnergySlot", Slot<ShopSlot>("UnlimitedEnergySlot", shop), "hcToEnergyRefillSlot", Slot<ShopSlot>("RefillEnergySlot", shop),
                "hcToEnergyIncreaseSlot", Slot<ShopSlot>("MoreEnergySlot", shop), "currencyExchangeSlotPrefab", exchange, "currencyPackSlotPrefab", pack);
        }

        private static void BuildPopups()
        {
            var popups = Obj("PopUps");
            // The popups config must load: its texts are read here for two labels, and it is also
            // handed to PopUpsManager.
            var texts = Resources.Load<PopupsConfig>("Configs/UI/PopupsConfig");

            var notEnoughPopup = View<NotEnoughCurrencyPopup>("NotEnoughCurrencyPopup", popups);
            var notEnough = notEnoughPopup.gameObject;
            Text("NotEnoughCurrencyHeader", notEnough, texts.cantAffordHeaderText);
            Text("NotEnoughCurrencyText", notEnough, texts.cantAffordText);
            Button("GoToShopButton", notEnough, notEnoughPopup, p => p.GoToShop());
            Button<UIElement>("NotEnoughCurrencyCloseButton", notEnough, notEnoughPopup, p => p.Deactivate());

            var simple = Popup<SimpleImageTextPopup>("SimplePopup", popups);
            Set(simple, "image", Add<Image>(Obj("SimplePopupImage", simple.gameObject)), "textField", Text("SimplePopupText", simple.gameObject));
            var reward = Popup<LevelRewardPopup>("LevelRewardPopup", popups);
            Set(reward, "icon", Add<Image>(Obj("LevelRewardIcon", reward.gameObject)), "countField", Text("LevelRewardCount", reward.gameObject));
            var blocking = View<BlockingPopup>("BlockingPopup", popups);

            // The manager sits on the PopUps root and receives all four popups.
            Add<PopUpsManager>(popups, "simpleImageTextPopup", simple, "levelingRewardPopup", reward,
                "blockingPopup", blocking, "notEnoughCurrencyPopup", notEnoughPopup, "config", texts);
        }

        private static T Popup<T>(string name, GameObject parent) where T : PopUp
        {
            var popup = View<T>(name, parent);
            // Each popup made here gets a header label and an OK button named after it, e.g.
            // SimplePopupHeader and SimplePopupOkButton.
            return Set(popup, "headerField", Text(name + "Header", popup), "okButton", Button(name + "OkButton", popup));
        }

        private static T Panel<T>(string name, Transform parent, string id, bool open = false) where T : PanelBase
        {
            var go = Obj(name, parent);
            Add<GameObjectView>(go);
            // One flag sets both startsOpen and isPersistent, so a panel that starts open is also
            // persistent.
            return Add<T>(go, "id", id, "startsOpen", open, "isPersistent", open);
        }

        private static T Panel<T>(string name, Component parent, string id, bool open = false) where T : PanelBase =>
            Panel<T>(name, parent.transform, id, open);

        private static CurrencyTextWithSprite Price(string name, GameObject parent) => Add<CurrencyTextWithSprite>(Text(name, parent).gameObject);

        private static UpgradeButton UpgradeButton(string name, GameObject parent)
        {
            var go = Obj(name, parent);
            // The Button is added first and handed to the UpgradeButton's button field.
            return Add<UpgradeButton>(go, "button", Add<Button>(go));
        }

        private static UpgradeWidget Widget(string name, GameObject parent)
        {
            var go = Obj(name + "Upgrade", parent);
            return Add<UpgradeWidget>(go, "upgradeButton", UpgradeButton(name + "UpgradeButton", go),
                "levelLabel", Text(name + "Level", go), "priceLabel", Price(name + "Price", go));
        }

        private static UITierSlot TierSlot(string name, Transform parent)
        {
            var slot = Obj(name, parent);
            var icon = Obj(name + "Icon", slot);
            icon.AddComponent<RectTransform>();
            return Add<UITierSlot>(slot, "icon", Add<Image>(icon));
        }

        private static T Slot<T>(string name, GameObject parent) where T : UIBaseShopSlot
        {
            // Obj's GameObject overload reads parent.transform and would throw on null, so slots
            // with no parent are made directly.
            var go = parent == null ? new GameObject(name) : Obj(name, parent);
            // BuildShop takes this Button back for the special deal slot.
            Add<Button>(go);
            return Add<T>(go, "txtTitle", Text(name + "Title", go), "txtPrice", Price(name + "Price", go),
                "bgSprite", Add<Image>(Obj(name + "Image", go)));
        }
    }
}
