/*
 * Plays the hub through HostRun scripts written on one line. Many runs start from a data folder
 * that saves the wallet, level and energy clock in advance, and the tests check the log and the
 * saved wallet afterwards. The iOS Restore test instead runs in-process in the shared Player
 * collection: it switches the static platform and sets it back when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using FenteRa.Shop.Signals;
using Host;
using StandIn;
using UnityEngine;
using Xunit;
using Zenject;
using static Game.Tests.HostRun;

namespace Game.Tests
{
    // Through the start: the hub's pages, Play, garage, tech, shop and options.
    public class HubTests
    {
        // A saved wallet and level, with the energy clock at now so low energy stays low.
        private static string Saved(int soft, int hard, int energy = 5, int level = 0) => NewDataDir(
            ("currency_data", Currencies(("soft_currency", soft), ("hard_currency", hard), ("energy", energy))),
            ("player_profile_data", new JsonObject { ["lastEnergyRenewTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() }),
            ("LevelData", new JsonObject { ["level"] = level, ["experience"] = 0 }));

        /// <summary>
        /// The leading three-second wait lets the boot reach the hub first. Semicolons become
        /// newlines, and the trailing newline ends the last command.
        /// </summary>
        private static string Run(string commands, string dir = null) => HostRun.Run("wait 3\n" + commands.Replace(';', '\n') + "\n", dir);

        [Fact]
        public void TabsMoveBetweenTheFourPagesAndBackOpensTheExitPanel()
        {
            // The first three dumps each show one page (Tech is 0, Shop 3, Armory 2). Back on the
            // Home page opens Exit, so the last dump must list the Exit panel, the Home page and
            // the exit text in that order.
            InOrder(Run("click TechTab;ui;click ShopTab;ui;click ArmoryTab;ui;click HomeTab;back;wait 0.1;ui"),
                "page Pages 0 TechPage", "page Pages 3 ShopPage", "page Pages 2 ArmoryPage", "panel Exit",
                "page Pages 1 HomePage", "text ExitText");
        }

        [Fact]
        public void WithNoEnergyPlayOpensTheEnergyPanelAndStaysInTheHub()
        {
            // With zero energy, Play still logs play_game with fuel=0 but opens the Energy panel,
            // and the HUB scene is never unloaded.
            string log = Run("click PlayButton;wait 1;ui", Saved(0, 0, energy: 0));
            InOrder(log, "play_game", "fuel=0", "panel Energy", "text EnergyText");
            Assert.DoesNotContain("unloaded HUB", log);
        }

        [Fact]
        public void GarageUpgradeIsPaidAndShownAndWithoutMoneyThePopupLeadsToTheShop()
        {
            // From 15 soft coins the armor upgrade leaves 5 (cost 10) and shows the next price,
            // 20. The gun upgrade then leaves the gun at 1/3 and opens the not-enough-currency
            // popup, whose GoToShop button switches to the Shop page.
            string log = Run("click ArmoryTab;click ArmorUpgradeButton;ui;click GunUpgradeButton;ui;click GoToShopButton;ui", Saved(15, 0));
            InOrder(log, "gun_trade_sc", "soft_currency=5", "text ArmorLevel: 2/3", "text ArmorPrice: <sprite name=\"SoftCurrency\"> 20",
                "text GunLevel: 1/3", "text NotEnoughCurrencyText", "page Pages 3 ShopPage");
            // Nothing of the popup may show after the last page line, so the popup is closed once
            // the shop opens.
            Assert.DoesNotContain("NotEnoughCurrency", log.Substring(log.LastIndexOf("page Pages", StringComparison.Ordinal)));
        }

        [Fact]
        public void ATierLockedByLevelShowsTheLevelAndOnceReachedIsBought()
        {
            // The same script runs twice: first at the default level, where tier 2 shows its level
            // lock and no buy button, then with level 2 saved.
            const string tier2 = "click ArmoryTab;click TierNextButton;ui";
            string locked = Run(tier2);
            Assert.Contains("text TierLockedInfo: Reach Level <color=yellow> 2 </color> to Unlock", locked);
            Assert.DoesNotContain("BuyTierButton", locked);

            // 60 soft coins minus the tier price of 50 leaves 10, and the bought tier starts its
            // armor at level 1/3.
            InOrder(Run(tier2 + ";click BuyTierButton;ui", Saved(60, 0, level: 2)), "text TierPrice: <sprite name=\"SoftCurrency\"> 50",
                "gun_purchased", "soft_currency=10", "text ArmorLevel: 1/3", "text TierName: Tier2");
        }

        [Fact]
        public void TechPageOffersTheFiveBoostUpgradesAndItsTextChangesOnATap()
        {
            // 10 soft coins pay the first health upgrade and leave 0. TechText is tapped twice
            // between the first two dumps, and across all three dumps exactly two different texts
            // appear.
            string log = Run("click TechTab;ui;click TechText;click TechText;ui;click HealthUpgradeButton;ui", Saved(10, 0));
            InOrder(log, "button ScoreUpgradeButton", "button DamageUpgradeButton", "button MagnetUpgradeButton", "button NitroUpgradeButton",
                "button HealthUpgradeButton", "health_trade_sc", "soft_currency=0", "text HealthLevel: 2/3", "text HealthPrice: <sprite=0> 20");
            Assert.Equal(2, Regex.Matches(log, @"text TechText: (.*)").Select(m => m.Groups[1].Value).Distinct().Count());
            Assert.DoesNotContain("Portal", log);
            Assert.DoesNotContain("Exception", log);
        }

        [Fact]
        public void ShopExchangesRefillsAndRaisesEnergyAndTheBillingRefusesAPack()
        {
            string dir = Saved(0, 15, energy: 3);
            InOrder(Run("click ShopTab;click ExchangeSlot(Clone);click RefillEnergySlot;click MoreEnergySlot;click PackSlot(Clone);pause", dir),
                "cash_small_trade_hc", "shop_refill_trade_hc", "attempt", "st2=pack_hard_currency", "failed", "st2=pack_hard_currency");
            // Starting from 15 hard coins, the three trades leave 3. The exchange brings soft
            // coins to 100, and energy ends at 6 after the refill and the raise, while the billing
            // refuses the pack.
            Assert.Equal((100, 3, 6), (Wallet(dir, "soft_currency"), Wallet(dir, "hard_currency"), Wallet(dir, "energy")));
        }

        [Fact]
        public void OptionsAreSavedAndAppliedOnTheNextStart()
        {
            string dir = HostRun.NewDataDir();
            // The options are changed and saved in the first run; the second run, in the same
            // folder, must show them restored.
            InOrder(Run("click OptionsButton;toggle MusicToggle;toggle SoundToggle;slide SensitivitySlider 1.5;click MoreGamesButton;quit", dir),
                "music_off", "sound_off", "sensitivity=1.5", "more_games_click", "Open URL: https://play.google.com/store/apps/dev");
            string next = Run("click OptionsButton;ui", dir);
            InOrder(next, "panel Options", "toggle MusicToggle off", "toggle SoundToggle off", "slider SensitivitySlider 1.5");
            // Restore is absent here because this run is not on iOS.
            Assert.DoesNotContain("RestoreButton", next);
        }
    }

    // Restore is an iOS button: in-process, on the hub as the start builds it, with the platform set to iOS.
    [Collection("Player")]
    public class HubRestoreTests
    {
        [Fact]
        public void OnIosRestoreAsksTheStoreAndItsFailureIsSignalled()
        {
            // Application.platform is static, so the finally block sets it back to Android for the
            // other in-process tests in the Player collection, which xUnit runs one at a time.
            Application.platform = RuntimePlatform.IPhonePlayer;
            try
            {
                InProcess.BootToHub();
                var failed = new List<OnRestoreFailureSignal>();
                // The subscription is made before the taps, so the restore failure raised by
                // RestoreButton lands in the list, and Assert.Single requires exactly one.
                ProjectContext.Instance.Container.Resolve<SignalBus>().Subscribe<OnRestoreFailureSignal>(failed.Add);
                Commands.Click("OptionsButton");
                Commands.Click("RestoreButton");
                Assert.Single(failed);
            }
            finally
            {
                Application.platform = RuntimePlatform.Android;
            }
        }
    }
}
