/*
 * Turns game and menu happenings into named analytics events and passes each one to HAnalytics
 * along with the list of back-end services that should receive it. Every public method builds one
 * event with AnalyticsEventExtension's fluent setters. Each event gets a fixed name, up to three
 * category strings (ST1 to ST3) and optional values such as price, score, prizes or current gear
 * levels. The event then goes to SendEvent or SendMonetizationEvent, which turn a private
 * ServiceType into service-id strings through GetServices. Init starts the Firebase and AppsFlyer
 * SDKs only when the stored GDPR flag is set, and it passes that flag to HAnalytics.SetConsent in
 * both cases. The only state the class keeps is the last shop window source, which
 * SetShopWndowSource writes and OnShopWindowShow reads.
 */
using System;
using Core.Application;
using Game.Items.Upgrades;
using Game.Utils;
using FenteRa.Api;
using SELNOMEX.Analytics.API;
using SELNOMEX.AnalyticsAppsFlyer.API;
using SELNOMEX.AnalyticsFirebase.API;
using SELNOMEX.AnalyticsHBI.Implementation;

namespace Core
{
    /// <summary>
    /// A static facade with no instances. Apart from shopWindowSource, every value it sends is read
    /// at call time from App, MApi or the caller's arguments.
    /// </summary>
    public static class Analytics
    {
        /// <summary>
        /// Holds the source last given to SetShopWndowSource. As a static enum field it starts as
        /// MainMenu (value 0) until something sets it. It keeps its value across shop openings, so
        /// each OnShopWindowShow reports whichever source was set last.
        /// </summary>
        private static ShopWindowSource shopWindowSource;

        #region Requesting methods
        /// <summary>
        /// Reads the GDPR flag from the saved player profile on each call. When the flag is true,
        /// the Firebase and AppsFlyer SDK inits run first and consent is passed on afterwards. When
        /// it is false, both inits are skipped. This class has no other path to those inits, so
        /// calling Init again after acceptance is what starts them.
        /// </summary>
        public static void Init()
        {
            bool isGdprAccepted = App.PlayerProfile.AnalyticsData.IsGdprAccepted;
            if (isGdprAccepted)
            {
                HAnalyticsFirebase.Init();
                HAnalyticsAppsFlyer.Init();
            }
            // Sits outside the if, so HAnalytics receives false as well as true.
            HAnalytics.SetConsent(isGdprAccepted);
        }

        /// <summary>
        /// Logs a launch snapshot. It carries experience passed through RoundToNearest with 1, the
        /// current tier's index from App.Tiers.GetTierIndex, and the armor, main-damage and
        /// side-damage levels of that tier's current level item. LaunchOpened carries the same
        /// payload, but this event is routed to All, so it also reaches apps_flyer.
        /// </summary>
        public static void Launch()
        {
            SendEvent(AnalyticsEventExtension.Create("launch").ST1("launch")
                .Exp(MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1))
                .ActiveGun(App.Tiers.GetTierIndex(App.TierUpgrade))
                .ActiveArmor(App.TierUpgrade.CurrentLevelItem.armorItem.CurrentLevel)
                .ActiveMain(App.TierUpgrade.CurrentLevelItem.damageItem.CurrentLevel)
                .ActiveSide(App.TierUpgrade.CurrentLevelItem.sideDamageItem.CurrentLevel),
                ServiceType.All);
        }

        /// <summary>
        /// Same payload as Launch, but sent under "launch_opened" to hbi and firebase only.
        /// </summary>
        public static void LaunchOpened()
        {
            SendEvent(AnalyticsEventExtension.Create("launch_opened").ST1("launch")
                .Exp(MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1))
                .ActiveGun(App.Tiers.GetTierIndex(App.TierUpgrade))
                .ActiveArmor(App.TierUpgrade.CurrentLevelItem.armorItem.CurrentLevel)
                .ActiveMain(App.TierUpgrade.CurrentLevelItem.damageItem.CurrentLevel)
                .ActiveSide(App.TierUpgrade.CurrentLevelItem.sideDamageItem.CurrentLevel),
                ServiceType.HbiAndFirebase);
        }

        /// <summary>
        /// Pairs with GdprAccept. Both use ST1 "launch" and ST2 "gdpr" and differ only in event
        /// name. Neither checks the stored consent flag, so they are sent whatever its value.
        /// </summary>
        public static void GdprDisplayed()
        {
            SendEvent(AnalyticsEventExtension.Create("gdpr_displayed")
                .ST1("launch")
                .ST2("gdpr"),
                ServiceType.HbiAndFirebase);
        }

        public static void GdprAccept()
        {
            SendEvent(AnalyticsEventExtension.Create("gdpr_accepted")
                    .ST1("launch")
                    .ST2("gdpr"),
                ServiceType.HbiAndFirebase);
        }

        /// <summary>
        /// FocusLostGameplay and FocusLostMenu emit the same "focus_lost" name. Only ST2
        /// ("gameplay" or "menu") tells them apart, so any query that needs to separate them must
        /// filter on ST2.
        /// </summary>
        public static void FocusLostGameplay()
        {
            SendEvent(AnalyticsEventExtension.Create("focus_lost")
                    .ST1("focus")
                    .ST2("gameplay"),
                ServiceType.HbiAndFirebase);
        }

        public static void FocusLostMenu()
        {
            SendEvent(AnalyticsEventExtension.Create("focus_lost")
                    .ST1("focus")
                    .ST2("menu"),
                ServiceType.HbiAndFirebase);
        }
        
        /// <summary>
        /// The window a purchase started from. Each member needs a case in GetIapPurchaseWindow,
        /// otherwise building any Iap* event throws.
        /// </summary>
        public enum PurchaseWindow
        {
            Shop,
            EmptyFuelWindow
        }

        /// <summary>
        /// Maps the window to the ST3 string, so EmptyFuelWindow gives "empty_fuel" and Shop gives
        /// "shop".
        /// </summary>
        private static string GetIapPurchaseWindow(PurchaseWindow purchaseWindowType)
        {
            switch (purchaseWindowType)
            {
                case PurchaseWindow.Shop:
                    return "shop";
                case PurchaseWindow.EmptyFuelWindow:
                    return "empty_fuel";
                default:
                    // Reached only for a value outside the declared members, such as a cast int.
                    // The exception propagates out of the calling Iap* method before anything is
                    // sent.
                    throw new ArgumentOutOfRangeException(nameof(purchaseWindowType), purchaseWindowType, null);
            }
        }
        
        /// <summary>
        /// The four Iap* methods share one shape. The event name is the outcome ("attempt",
        /// "completed", "cancelled" or "failed"), ST1 is "iap_purchase", ST2 is the product name as
        /// passed, ST3 is the window string and Value is the price in cents. For example, a
        /// 199-cent product from the shop gives ST3 "shop" and Value 199.
        /// </summary>
        public static void IapAttempt(string iapName, int priceInCents, PurchaseWindow windowType)
        {
            SendEvent(AnalyticsEventExtension.Create("attempt")
                    .ST1("iap_purchase")
                    .ST2(iapName)
                    .ST3(GetIapPurchaseWindow(windowType))
                    .Value(priceInCents),
                ServiceType.HbiAndFirebase);
        }

        public static void IapCompleted(string iapName, int priceInCents, PurchaseWindow windowType)
        {
            // The only Iap event built as a monetization event. CreateMonetization receives the
            // price in cents and Value repeats it. It goes through SendMonetizationEvent to hbi
            // and firebase only; the apps_flyer purchase event is AppsFlyerPurchase.
            SendMonetizationEvent(AnalyticsEventExtension.CreateMonetization("completed", priceInCents)
                    .ST1("iap_purchase")
                    .ST2(iapName)
                    .ST3(GetIapPurchaseWindow(windowType))
                    .Value(priceInCents),
                ServiceType.HbiAndFirebase);
        }

        /// <summary>
        /// Cancelled and failed outcomes use the plain SendEvent path, so only completion passes a
        /// price to CreateMonetization.
        /// </summary>
        public static void IapCancelled(string iapName, int priceInCents, PurchaseWindow windowType)
        {
            SendEvent(AnalyticsEventExtension.Create("cancelled")
                    .ST1("iap_purchase")
                    .ST2(iapName)
                    .ST3(GetIapPurchaseWindow(windowType))
                    .Value(priceInCents),
                ServiceType.HbiAndFirebase);
        }

        public static void IapFailed(string iapName, int priceInCents, PurchaseWindow windowType)
        {
            SendEvent(AnalyticsEventExtension.Create("failed")
                    .ST1("iap_purchase")
                    .ST2(iapName)
                    .ST3(GetIapPurchaseWindow(windowType))
                    .Value(priceInCents),
                ServiceType.HbiAndFirebase);
        }

        /// <summary>
        /// Ad kinds. GetVideoType turns each one into the ST2 string, for example RewardedFuel
        /// becomes "rewarded_fuel".
        /// </summary>
        public enum VideoType
        {
            RewardedDouble,
            RewardedBonus,
            RewardedFuel,
            Interstitial
        }

        private static string GetVideoType(VideoType videoType)
        {
            switch (videoType)
            {
                case VideoType.RewardedDouble:
                    return "rewarded_double";
                case VideoType.RewardedBonus:
                    return "rewarded_bonus";
                case VideoType.RewardedFuel:
                    return "rewarded_fuel";
                case VideoType.Interstitial:
                    return "interstitial";
                default:
                    // Undeclared values throw here and abort the Video* call before sending.
                    throw new ArgumentOutOfRangeException(nameof(videoType), videoType, null);
            }
        }
        
        /// <summary>
        /// Prize amounts carried by the video, summary, bonus and level-up events. A default
        /// instance sends zero for all three. energyPrize is written to the PrizeFuel field.
        /// </summary>
        public struct PrizeAnalyticsData
        {
            public int softCurrencyPrize;
            public int hardCurrencyPrize;
            public int energyPrize;
        }

        /// <summary>
        /// Only the start event sets Value(1); the finished and skipped events leave Value unset.
        /// ST3 carries the network name unchanged.
        /// </summary>
        public static void VideoStarted(string networkName, VideoType videoType, PrizeAnalyticsData prizeData)
        {
            SendEvent(AnalyticsEventExtension.Create("video_started")
                    .ST1("monetization")
                    .ST2(GetVideoType(videoType))
                    .ST3(networkName)
                    .Value(1)
                    .PrizeSoftCurrency(prizeData.softCurrencyPrize)
                    .PrizeHardCurrency(prizeData.hardCurrencyPrize)
                    .PrizeFuel(prizeData.energyPrize),
                ServiceType.HbiAndFirebase);
        }

        /// <summary>
        /// Routed to All, so finished videos also reach apps_flyer, unlike the started and skipped
        /// events.
        /// </summary>
        public static void VideoFinished(string networkName, VideoType videoType, PrizeAnalyticsData prizeData)
        {
            SendEvent(AnalyticsEventExtension.Create("video_finished")
                    .ST1("monetization")
                    .ST2(GetVideoType(videoType))
                    .ST3(networkName)
                    .PrizeSoftCurrency(prizeData.softCurrencyPrize)
                    .PrizeHardCurrency(prizeData.hardCurrencyPrize)
                    .PrizeFuel(prizeData.energyPrize),
                ServiceType.All
                );
        }

        /// <summary>
        /// Skipped videos go to hbi and firebase only.
        /// </summary>
        public static void VideoSkipped(string networkName, VideoType videoType, PrizeAnalyticsData prizeData)
        {
            SendEvent(AnalyticsEventExtension.Create("video_skipped")
                    .ST1("monetization")
                    .ST2(GetVideoType(videoType))
                    .ST3(networkName)
                    .PrizeSoftCurrency(prizeData.softCurrencyPrize)
                    .PrizeHardCurrency(prizeData.hardCurrencyPrize)
                    .PrizeFuel(prizeData.energyPrize),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Value holds the cooldown in seconds, passed straight through as a long.
        /// </summary>
        public static void PlayGame(long cooldownInSeconds)
        {
            SendEvent(AnalyticsEventExtension.Create("play_game")
                    .ST1("menu")
                    .ST2("main")
                    .Value(cooldownInSeconds),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Menu events share ST1 "menu". ST2 names the screen the action happened on, such as
        /// "main", "options", "about", "gdpr", "shop", "tech" or "empty_fuel".
        /// </summary>
        public static void MainHubShow()
        {
            SendEvent(AnalyticsEventExtension.Create("hub")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase);
        }

        public static void Options()
        {
            SendEvent(AnalyticsEventExtension.Create("options")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Music and sound toggles are four separate event names rather than one event with a
        /// value. The on/off state is carried only by the name.
        /// </summary>
        public static void MusicOn()
        {
            SendEvent(AnalyticsEventExtension.Create("music_on")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void MusicOff()
        {
            SendEvent(AnalyticsEventExtension.Create("music_off")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void SoundOn()
        {
            SendEvent(AnalyticsEventExtension.Create("sound_on")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void SoundOff()
        {
            SendEvent(AnalyticsEventExtension.Create("sound_off")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// The iOS completed-restore event puts the restored product in ST3 and its price in cents
        /// in Value. The iOS failure and click events carry no product.
        /// </summary>
        public static void IosRestoreCompleted(string iapName, int priceInCents)
        {
            SendEvent(AnalyticsEventExtension.Create("restore_ios_iap_completed")
                    .ST1("menu")
                    .ST2("options")
                    .ST3(iapName)
                    .Value(priceInCents),
                ServiceType.HbiAndFirebase
            );
        }

        public static void IosRestoreFailed()
        {
            SendEvent(AnalyticsEventExtension.Create("restore_ios_iap_failed")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void IosRestoreClickAfterRestore()
        {
            SendEvent(AnalyticsEventExtension.Create("restore_ios_iap_clicked_after_restore")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void GpRestoreCompleted(string iapName, int priceInCents)
        {
            SendEvent(AnalyticsEventExtension.Create("restore_gp_iap_completed")
                    .ST1("menu")
                    .ST3(iapName)
                    .Value(priceInCents),
                ServiceType.HbiAndFirebase
            );
        }

        public static void IosRestoreClick()
        {
            SendEvent(AnalyticsEventExtension.Create("restore_ios_iap_click")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void MoreGamesClick()
        {
            SendEvent(AnalyticsEventExtension.Create("more_games_click")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Sends the float exactly as given. GameplayStarted reads the saved setting from the
        /// profile instead.
        /// </summary>
        public static void SensitivitySet(float sensitivityValue)
        {
            SendEvent(AnalyticsEventExtension.Create("sensitivity_set")
                    .ST1("menu")
                    .ST2("options")
                    .Sensitivity(sensitivityValue),
                ServiceType.HbiAndFirebase);
        }

        public static void AboutButtonClick()
        {
            SendEvent(AnalyticsEventExtension.Create("about_window_click")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void ContactUsButtonClick()
        {
            SendEvent(AnalyticsEventExtension.Create("contact_us_click")
                    .ST1("menu")
                    .ST2("about"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void WebsiteButtonClick()
        {
            SendEvent(AnalyticsEventExtension.Create("website_click")
                    .ST1("menu")
                    .ST2("about"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void AboutWindowClose()
        {
            SendEvent(AnalyticsEventExtension.Create("about_close")
                    .ST1("menu")
                    .ST2("about"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void GdprButtonClick()
        {
            SendEvent(AnalyticsEventExtension.Create("gdpr_window_click")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void PrivacyPolicyClick()
        {
            SendEvent(AnalyticsEventExtension.Create("privacy_policy_click")
                    .ST1("menu")
                    .ST2("gdpr"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void TermsOfUseClick()
        {
            SendEvent(AnalyticsEventExtension.Create("terms_of_use_click")
                    .ST1("menu")
                    .ST2("gdpr"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void EulaClick()
        {
            SendEvent(AnalyticsEventExtension.Create("eula_click")
                    .ST1("menu")
                    .ST2("gdpr"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void GdprWindowClose()
        {
            SendEvent(AnalyticsEventExtension.Create("gdpr_close")
                    .ST1("menu")
                    .ST2("gdpr"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void OptionsBackClick()
        {
            SendEvent(AnalyticsEventExtension.Create("options_back")
                    .ST1("menu")
                    .ST2("options"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void GunsShow()
        {
            SendEvent(AnalyticsEventExtension.Create("guns")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// gunIdx is turned into the ST2 string by AnalyticsCategory.Menu.GetGun, so callers must
        /// use the same index convention that helper expects.
        /// </summary>
        public static void GunOpened(int gunIdx)
        {
            SendEvent(AnalyticsEventExtension.Create("gun_opened")
                    .ST1("menu")
                    .ST2(AnalyticsCategory.Menu.GetGun(gunIdx)),
                ServiceType.HbiAndFirebase
            );
        }

        public static void GunPurchased(int gunIdx)
        {
            SendEvent(AnalyticsEventExtension.Create("gun_purchased")
                    .ST1("menu")
                    .ST2(AnalyticsCategory.Menu.GetGun(gunIdx)),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Both the gun index and the three level fields come from the passed config rather than
        /// App.TierUpgrade. The event therefore describes selectedGun even if App.TierUpgrade still
        /// points at another tier.
        /// </summary>
        public static void GunSelected(TierUpgradeConfig selectedGun)
        {
            int gunIndex = App.Tiers.GetTierIndex(selectedGun);
            SendEvent(AnalyticsEventExtension.Create("gun_selected")
                    .ST1("menu")
                    .ST2(AnalyticsCategory.Menu.GetGun(gunIndex))
                    .ActiveGun(gunIndex)
                    .ActiveArmor(selectedGun.CurrentLevelItem.armorItem.CurrentLevel)
                    .ActiveMain(selectedGun.CurrentLevelItem.damageItem.CurrentLevel)
                    .ActiveSide(selectedGun.CurrentLevelItem.sideDamageItem.CurrentLevel),
                ServiceType.HbiAndFirebase
            );
        }
        
        /// <summary>
        /// The gun stat that was upgraded. GetUgradeType maps each member to the ST3 string, for
        /// example Main becomes "main".
        /// </summary>
        public enum UpgradeType
        {
            Armor,
            Main,
            Side
        }

        private static string GetUgradeType(UpgradeType upgradeType)
        {
            switch (upgradeType)
            {
                case UpgradeType.Armor:
                    return "armor";
                case UpgradeType.Main:
                    return "main";
                case UpgradeType.Side:
                    return "side";
                default:
                    throw new ArgumentOutOfRangeException(nameof(upgradeType), upgradeType, null);
            }
        }
        
        /// <summary>
        /// Value is upgradeLevel as passed. The active levels are read from selectedGun at call
        /// time, so whether they already include this upgrade depends on whether the caller applies
        /// it first. The "_hc"/"_sc" suffix in the name is the only difference from
        /// GunUpgradeSoftCurrency.
        /// </summary>
        public static void GunUpgradeHardCurrency(int upgradeLevel, UpgradeType upgradeType, TierUpgradeConfig selectedGun)
        {
            int gunIndex = App.Tiers.GetTierIndex(selectedGun);
            SendEvent(AnalyticsEventExtension.Create("gun_trade_hc")
                    .ST1("menu")
                    .ST2(AnalyticsCategory.Menu.GetGun(gunIndex))
                    .ST3(GetUgradeType(upgradeType))
                    .Value(upgradeLevel)
                    .ActiveGun(gunIndex)
                    .ActiveArmor(selectedGun.CurrentLevelItem.armorItem.CurrentLevel)
                    .ActiveMain(selectedGun.CurrentLevelItem.damageItem.CurrentLevel)
                    .ActiveSide(selectedGun.CurrentLevelItem.sideDamageItem.CurrentLevel),
                ServiceType.HbiAndFirebase
            );
        }
        
        public static void GunUpgradeSoftCurrency(int upgradeLevel, UpgradeType upgradeType, TierUpgradeConfig selectedGun)
        {
            int gunIndex = App.Tiers.GetTierIndex(selectedGun);
            SendEvent(AnalyticsEventExtension.Create("gun_trade_sc")
                    .ST1("menu")
                    .ST2(AnalyticsCategory.Menu.GetGun(gunIndex))
                    .ST3(GetUgradeType(upgradeType))
                    .Value(upgradeLevel)
                    .ActiveGun(gunIndex)
                    .ActiveArmor(selectedGun.CurrentLevelItem.armorItem.CurrentLevel)
                    .ActiveMain(selectedGun.CurrentLevelItem.damageItem.CurrentLevel)
                    .ActiveSide(selectedGun.CurrentLevelItem.sideDamageItem.CurrentLevel),
                ServiceType.HbiAndFirebase
            );
        }

        public static void TechShow()
        {
            SendEvent(AnalyticsEventExtension.Create("tech")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// The five tech boosts share ST2 "tech" and differ only in event name and ST3. Value is
        /// the level passed in.
        /// </summary>
        public static void ScoreBoostUpgrade(int upgradeLevel)
        {
            SendEvent(AnalyticsEventExtension.Create("score_trade_sc")
                    .ST1("menu")
                    .ST2("tech")
                    .ST3("score")
                    .Value(upgradeLevel),
                ServiceType.HbiAndFirebase
            );
        }

        public static void DamageBoostUpgrade(int upgradeLevel)
        {
            SendEvent(AnalyticsEventExtension.Create("damage_trade_sc")
                    .ST1("menu")
                    .ST2("tech")
                    .ST3("damage")
                    .Value(upgradeLevel),
                ServiceType.HbiAndFirebase
            );
        }

        public static void MagnetBoostUpgrade(int upgradeLevel)
        {
            SendEvent(AnalyticsEventExtension.Create("magnet_trade_sc")
                    .ST1("menu")
                    .ST2("tech")
                    .ST3("magnet")
                    .Value(upgradeLevel),
                ServiceType.HbiAndFirebase
            );
        }

        public static void NitroBoostUpgrade(int upgradeLevel)
        {
            SendEvent(AnalyticsEventExtension.Create("nitro_trade_sc")
                    .ST1("menu")
                    .ST2("tech")
                    .ST3("nitro")
                    .Value(upgradeLevel),
                ServiceType.HbiAndFirebase
            );
        }

        public static void HealthBoostUpgrade(int upgradeLevel)
        {
            SendEvent(AnalyticsEventExtension.Create("health_trade_sc")
                    .ST1("menu")
                    .ST2("tech")
                    .ST3("health")
                    .Value(upgradeLevel),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// The empty-fuel events all use ST2 "empty_fuel". "wait_click" records the skip and
        /// "fuel_trade_hc" records the hard-currency refill, with its cost in Value.
        /// </summary>
        public static void ShowEmptyFuelWindow()
        {
            SendEvent(AnalyticsEventExtension.Create("empty_fuel_window")
                    .ST1("menu")
                    .ST2("empty_fuel"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void SkipEmptyFuelWindow()
        {
            SendEvent(AnalyticsEventExtension.Create("wait_click")
                    .ST1("menu")
                    .ST2("empty_fuel"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void EmptyFuelWindowRefill(int hardCurrencyCost)
        {
            SendEvent(AnalyticsEventExtension.Create("fuel_trade_hc")
                    .ST1("menu")
                    .ST2("empty_fuel")
                    .Value(hardCurrencyCost),
                ServiceType.HbiAndFirebase
            );
        }

        public static void EmptyFuelAdPlayClicked()
        {
            SendEvent(AnalyticsEventExtension.Create("play_clicked")
                    .ST1("menu")
                    .ST2("empty_fuel"),
                ServiceType.HbiAndFirebase
            );
        }
        
        /// <summary>
        /// Must be called before OnShopWindowShow for that showing to be attributed correctly. The
        /// stored value is not reset after it is read.
        /// </summary>
        public static void SetShopWndowSource(ShopWindowSource activationSource)
        {
            shopWindowSource = activationSource;
        }
        
        public enum ShopWindowSource
        {
            MainMenu,
            PlusSign
        }

        /// <summary>
        /// Maps the stored source to ST2, with MainMenu giving "main" and PlusSign giving
        /// "plus_sign". Unlike the other mapping helpers, this switch has no throwing default.
        /// </summary>
        public static void OnShopWindowShow()
        {
            string windowSource = string.Empty;
            switch (shopWindowSource)
            {
                case ShopWindowSource.MainMenu:
                    windowSource = "main";
                    break;
                case ShopWindowSource.PlusSign:
                    windowSource = "plus_sign";
                    break;
            }
            
            SendEvent(AnalyticsEventExtension.Create("shop")
                    .ST1("menu")
                    .ST2(windowSource),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Shop purchases put their hard-currency cost in Value under ST2 "shop".
        /// </summary>
        public static void ShopRefillFuel(int hardCurrencyCost)
        {
            SendEvent(AnalyticsEventExtension.Create("shop_refill_trade_hc")
                    .ST1("menu")
                    .ST2("shop")
                    .Value(hardCurrencyCost),
                ServiceType.HbiAndFirebase
            );
        }

        public static void ShopMoreMaxFuel(int hardCurrencyCost)
        {
            SendEvent(AnalyticsEventExtension.Create("max_fuel_trade_hc")
                    .ST1("menu")
                    .ST2("shop")
                    .Value(hardCurrencyCost),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Size of a soft-currency pack. None is the enum's default value.
        /// </summary>
        public enum ShopCashTradeType
        {
            None,
            Small,
            Medium,
            Big
        }
        /// <summary>
        /// Chooses the whole event name, not a category; for example Medium gives
        /// "cash_medium_trade_hc". None yields "cash_not_set" instead of throwing, so an unset type
        /// still produces an event.
        /// </summary>
        private static string GetCashTradeEventName(ShopCashTradeType tradeType)
        {
            switch (tradeType)
            {
                case ShopCashTradeType.None:
                    return "cash_not_set";
                case ShopCashTradeType.Small:
                    return "cash_small_trade_hc";
                case ShopCashTradeType.Medium:
                    return "cash_medium_trade_hc";
                case ShopCashTradeType.Big:
                    return "cash_big_trade_hc";
                default:
                    throw new ArgumentOutOfRangeException(nameof(tradeType), tradeType, null);
            }
        }

        public static void ShopBuySoftCurrency(int hardCurrencyCost, ShopCashTradeType type)
        {
            SendEvent(AnalyticsEventExtension.Create(GetCashTradeEventName(type))
                    .ST1("menu")
                    .ST2("shop")
                    .Value(hardCurrencyCost),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Main-menu navigation events like this one carry only a name plus ST1 "menu" and ST2
        /// "main".
        /// </summary>
        public static void CompanionsClick()
        {
            SendEvent(AnalyticsEventExtension.Create("companions")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void Worlds()
        {
            SendEvent(AnalyticsEventExtension.Create("world")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void Quests()
        {
            SendEvent(AnalyticsEventExtension.Create("quests")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase
            );
        }

        public static void Calendar()
        {
            SendEvent(AnalyticsEventExtension.Create("calendar")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase);
        }
        
        public static void Leaderboard()
        {
            SendEvent(AnalyticsEventExtension.Create("leaderboard")
                    .ST1("menu")
                    .ST2("main"),
                ServiceType.HbiAndFirebase);
        }

        /// <summary>
        /// A snapshot at round start. It carries the saved input sensitivity, the rounded
        /// experience and the same gun, armor, main and side levels as Launch, all read from App at
        /// call time.
        /// </summary>
        public static void GameplayStarted()
        {
            SendEvent(AnalyticsEventExtension.Create("game_started")
                    .ST1("gameplay")
                    .Sensitivity(App.PlayerProfile.SettingsData.InputSensitivity)
                    .Exp(MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1))
                    .ActiveGun(App.Tiers.GetTierIndex(App.TierUpgrade))
                    .ActiveArmor(App.TierUpgrade.CurrentLevelItem.armorItem.CurrentLevel)
                    .ActiveMain(App.TierUpgrade.CurrentLevelItem.damageItem.CurrentLevel)
                    .ActiveSide(App.TierUpgrade.CurrentLevelItem.sideDamageItem.CurrentLevel),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// Score breakdown, sent as Score, EnemiesScore and BonusScore. Nothing here checks that
        /// the two parts add up to totalScore.
        /// </summary>
        public struct ScoreAnalyticsData
        {
            public int totalScore;
            public int enemysScore;
            public int bonusScore;
        }

        
        /// <summary>
        /// GameplayFinished and ContinueShown attach rounded experience read at call time;
        /// ContinueClicked and ContinueSkipped do not.
        /// </summary>
        public static void GameplayFinished(ScoreAnalyticsData scoreData) 
        {
            SendEvent(AnalyticsEventExtension.Create("game_finished")
                    .ST1("gameplay")
                    .Exp(MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1))
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }
        
        public static void ContinueShown(ScoreAnalyticsData scoreData) 
        {
            SendEvent(AnalyticsEventExtension.Create("continue_shown")
                    .ST1("gameplay")
                    .Exp(MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1))
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }
        
        /// <summary>
        /// Value is the hard-currency cost of continuing, alongside the score breakdown at that
        /// moment.
        /// </summary>
        public static void ContinueClicked(int hardCurrencyCost, ScoreAnalyticsData scoreData) 
        {
            SendEvent(AnalyticsEventExtension.Create("continue_click")
                    .ST1("gameplay")
                    .Value(hardCurrencyCost)
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }
        
        public static void ContinueSkipped(ScoreAnalyticsData scoreData)
        {
            SendEvent(AnalyticsEventExtension.Create("continue_skip")
                    .ST1("gameplay")
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// The event name comes from AnalyticsCategory.Gameplay.GetDeath(deathNumber), so different
        /// death counts can map to different event names. The killer string is attached as given.
        /// </summary>
        public static void PlayerDeath(int deathNumber, ScoreAnalyticsData scoreData, string killer) 
        {
            SendEvent(AnalyticsEventExtension.Create(AnalyticsCategory.Gameplay.GetDeath(deathNumber))
                    .ST1("gameplay")
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore)
                    .Killer(killer),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// The summary, summary-close, level-up and reward events read experience at call time.
        /// Their order relative to experience being granted decides which value gets logged.
        /// </summary>
        public static void OnSummaryWindowShown()
        {
            SendEvent(AnalyticsEventExtension.Create("summary_shown")
                    .ST1("gameplay")
                    .ST2("summary")
                    .Exp(MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1)),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// "double_click" and "dont_double" carry the prize amounts passed in, under ST2 "summary".
        /// </summary>
        public static void OnDoubleCashClicked(PrizeAnalyticsData prizeData)
        {
            SendEvent(AnalyticsEventExtension.Create("double_click")
                    .ST1("gameplay")
                    .ST2("summary")
                    .PrizeSoftCurrency(prizeData.softCurrencyPrize)
                    .PrizeHardCurrency(prizeData.hardCurrencyPrize)
                    .PrizeFuel(prizeData.energyPrize),
                ServiceType.HbiAndFirebase
            );
        }

        public static void OnDoubleCashSkipped(PrizeAnalyticsData prizeData)
        {
            SendEvent(AnalyticsEventExtension.Create("dont_double")
                    .ST1("gameplay")
                    .ST2("summary")
                    .PrizeSoftCurrency(prizeData.softCurrencyPrize)
                    .PrizeHardCurrency(prizeData.hardCurrencyPrize)
                    .PrizeFuel(prizeData.energyPrize),
                ServiceType.HbiAndFirebase
            );
        }

        public static void OnMotivationWindowShown(ScoreAnalyticsData scoreData)
        {
            SendEvent(AnalyticsEventExtension.Create("motivation_shown")
                    .ST1("gameplay")
                    .ST2("motivation")
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }

        /// <summary>
        /// The bonus-shown and bonus-granted events carry both prize and score data; bonus_close
        /// carries score only.
        /// </summary>
        public static void OnBonusWindowShown(PrizeAnalyticsData prizeData, ScoreAnalyticsData scoreData)
        {
            SendEvent(AnalyticsEventExtension.Create("bonus_shown")
                    .ST1("gameplay")
                    .ST2("bonus")
                    .PrizeSoftCurrency(prizeData.softCurrencyPrize)
                    .PrizeHardCurrency(prizeData.hardCurrencyPrize)
                    .PrizeFuel(prizeData.energyPrize)
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }

        public static void OnBonusGranted(PrizeAnalyticsData prizeData, ScoreAnalyticsData scoreData) 
        {
            SendEvent(AnalyticsEventExtension.Create("bonus_granted")
                    .ST1("gameplay")
                    .ST2("bonus")
                    .PrizeSoftCurrency(prizeData.softCurrencyPrize)
                    .PrizeHardCurrency(prizeData.hardCurrencyPrize)
                    .PrizeFuel(prizeData.energyPrize)
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }

        public static void OnBonusClose(ScoreAnalyticsData scoreData)
        {
            SendEvent(AnalyticsEventExtension.Create("bonus_close")
                    .ST1("gameplay")
                    .ST2("bonus")
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }

        public static void OnSummaryClose(ScoreAnalyticsData scoreData)
        {
            SendEvent(AnalyticsEventExtension.Create("summary_close")
                    .ST1("gameplay")
                    .ST2("summary").Exp(
                        MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1))
                    .Score(scoreData.totalScore)
                    .EnemiesScore(scoreData.enemysScore)
                    .BonusScore(scoreData.bonusScore),
                ServiceType.HbiAndFirebase
            );
        }

        public static void LevelUp()
        {
            SendEvent(AnalyticsEventExtension.Create("level_up")
                    .ST1("gameplay")
                    .ST2("summary")
                    .Exp(MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1)),
                ServiceType.HbiAndFirebase
            );
        }

        public static void LevelUpReward(PrizeAnalyticsData prizeData)
        {
            SendEvent(AnalyticsEventExtension.Create("level_up_reward")
                    .ST1("gameplay")
                    .ST2("summary")
                    .PrizeSoftCurrency(prizeData.softCurrencyPrize)
                    .PrizeHardCurrency(prizeData.hardCurrencyPrize)
                    .PrizeFuel(prizeData.energyPrize)
                    .Exp(MathfUtils.RoundToNearest(MApi.Leveling.GetCurrentExperience(), 1)),
                ServiceType.HbiAndFirebase
            );
        }
        
        /// <summary>
        /// Sent only to apps_flyer, as a monetization event named "af_purchase" with the value in
        /// cents. It adds a "sku" parameter read from HBIAnalyticsConfig through
        /// MApi.Utils.GetConfig on every call.
        /// </summary>
        public static void AppsFlyerPurchase(int valueInCents)
        {
            SendMonetizationEvent(AnalyticsMonetizationEvent
                    .Create("af_purchase", valueInCents)
                    .Parameter("sku", MApi.Utils.GetConfig<HBIAnalyticsConfig>().Sku),
                ServiceType.Appsflyer
            );
        }
        #endregion
        
        /// <summary>
        /// Every plain event in this class passes through here. Every caller passes a ServiceType
        /// explicitly, so the default value is not relied on within this class.
        /// </summary>
        private static void SendEvent(AnalyticsEvent analyticsEvent, ServiceType serviceType = ServiceType.HbiAndFirebase)
        {
            HAnalytics.LogEvent(analyticsEvent, GetServices(serviceType));
        }
        
        /// <summary>
        /// Used by IapCompleted and AppsFlyerPurchase, the two monetization events.
        /// </summary>
        private static void SendMonetizationEvent(AnalyticsMonetizationEvent analyticsEvent, ServiceType serviceType = ServiceType.HbiAndFirebase)
        {
            HAnalytics.LogMonetizationEvent(analyticsEvent, GetServices(serviceType));
        }
        
        /// <summary>
        /// Builds a fresh array per call. HbiAndFirebase gives {"hbi","firebase"}, Appsflyer gives
        /// {"apps_flyer"}, and All gives all three. These strings go to HAnalytics unchanged, so
        /// editing them changes which service ids it receives.
        /// </summary>
        private static string[] GetServices(ServiceType serviceType)
        {
            switch (serviceType)
            {
                case ServiceType.HbiAndFirebase:
                    return new[] { "hbi", "firebase" };
                case ServiceType.Appsflyer:
                    return new[] { "apps_flyer" };
                case ServiceType.All:
                    return new[] { "hbi", "firebase", "apps_flyer" };
                default:
                    throw new ArgumentOutOfRangeException(nameof(serviceType), serviceType, null);
            }
        }

        /// <summary>
        /// The private routing choice. A new member needs a case in GetServices, otherwise every
        /// send using it throws.
        /// </summary>
        private enum ServiceType
        {
            HbiAndFirebase,
            Appsflyer,
            All
        }
    }
}
