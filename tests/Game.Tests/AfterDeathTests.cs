using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Core.Application;
using Core.SceneManagement;
using FenteRa.Api;
using FenteRa.Currencies;
using Game.Core;
using Game.Core.Commands;
using Game.PlayerProfile;
using Game.UI.Panels;
using Game.Utils.Commands;
using Host;
using SELNOMEX.Ads.API;
using StandIn;
using UnityEngine;
using Xunit;
using static Game.Tests.HostRun;

namespace Game.Tests
{
    // Through the start: death and continue, the summary and the way back to the hub.
    public class AfterDeathTests
    {
        // A wallet of one hard coin, and the run's commands: a look at the screen and the taps, every second.
        private static string Dir() => NewDataDir(("currency_data", Currencies(("hard_currency", 1))));

        private static string Each(int seconds, string taps) =>
            string.Concat(Enumerable.Repeat("wait 1\nui\n" + string.Concat(taps.Split(';').Select(t => $"click {t}\n")), seconds));

        [Fact]
        public void ContinueIsPaidFromTheWalletThenTheCountdownEndsTheRun()
        {
            // Continue is tapped at every death; once it can't be paid, the countdown runs out. At the top level the
            // summary's experience bar has nothing to fill, and its exit still leads on to the bonus ad.
            string dir = Dir();
            Save(dir, ("LevelData", new JsonObject { ["level"] = 5, ["experience"] = 150 }));
            string log = HostRun.Run("wait 3\nclick PlayButton\n" + Each(400, "ContinueButton;MotivationNextButton;ExitSummaryButton"), dir);
            InOrder(log, "continue_shown", "[ui] panel Continue", "text ContinueCost: <sprite name=\"HardCurrency\"> 1",
                "continue_click", "[ui] panel GameHUD", "text ContinueCost: <sprite name=\"HardCurrency\"> 2", "text ContinueTimer: 1",
                "continue_skip", "[Gameplay] EndGameplay", "[ui] panel SummaryScreen", "bonus_shown");
            Assert.Equal(new[] { 1, 0 }, Numbers(log, @"continue_shown .*? hard_currency=(\d+)").Take(2));
        }

        [Fact]
        public void TheSummaryTalliesLevelsUpDoublesAndPaysThenTheHubKeepsTheNewWalletAndLevel()
        {
            // The first death is continued (the run then picks up coins), the second skipped; each step waits for its tap.
            string dir = Dir();
            string log = HostRun.Run("wait 3\nclick PlayButton\n" + Each(150, "ContinueButton") + Each(150, "SkipContinueButton")
                + "click MotivationNextButton\n" + Each(4, "LevelRewardOk").Replace("wait 1", "wait 4")
                + "click DoubleCoinsButton\nwait 2\nui\nclick ExitSummaryButton\nwait 2.5\nui\nclick BonusWatchAdButton\nwait 3\nui\nquit\n", dir);
            int total = Numbers(log, @"TotalScoreValue: (\d+)").Last();
            Assert.Equal(total, Numbers(log, @"DistanceScoreValue: (\d+)").Last() + Numbers(log, @"EnemiesScoreValue: (\d+)").Last());
            var coins = Numbers(log, @"SoftCurrencyValue: (\d+)");
            Assert.True(coins[0] > 0 && coins.Last() == 2 * coins[0]);
            InOrder(log, "continue_skip", "motivation_shown", $"TotalScoreValue: {total}", "level_up", "text LevelRewardCount: 50",
                "text LevelValue: 2", "Rewarded completed", "bonus_shown", "text BonusRewardAmount: 4", "bonus_granted",
                "[scene] unloaded Gameplay", "[scene] loaded HUB");
            // The bonus ad's video reports the prize that the bonus panel shows.
            string prize = Regex.Match(log, @"bonus_shown .*?(prize_soft_currency=[1-9]\d* prize_hard_currency=[1-9]\d*)").Groups[1].Value;
            Assert.Contains("st2=rewarded_bonus st3=stand-in value=1 " + prize, log);
            // Nothing of the run outlives it into the hub.
            Assert.DoesNotContain("Exception", log);
            var saved = Regex.Match(log, @"bonus_close .*?(soft_currency=\d+ hard_currency=\d+) .*?(player_level=[1-9]\d*)");
            Assert.True(saved.Success);
            InOrder(HostRun.Run("wait 3\nui\n", dir), "launch sku", saved.Groups[1].Value, saved.Groups[2].Value);
        }
    }

    // The rules under continue and the summary, in-process on the run as the start builds it.
    [Collection("Player")]
    public class AfterDeathRuleTests
    {
        private static PlayerAdsData Ads => App.PlayerProfile.PlayerAdsData;

        private static int Wallet(string id) => MApi.Economy.GetCurrency(id).amount;

        // Boots to the hub, then loads the run as Play does.
        private static void ToTheRun()
        {
            InProcess.BootToHub();
            ScenesLoader.LoadGameplay();
            Player.Advance(1f);
            Ads.GamesInRowWithBonusAdWatched = Ads.GamesInRowWithBonusAdDiscarded = Ads.GamesInRowWithBonusAdBlocked = 0;
        }

        private static void Die()
        {
            GameplayCore.ObjectManager.PlayerAgent.Health.Kill();
            Player.Advance(3f);
        }

        [Fact]
        public void RunHardCurrencyCoversAShortWalletAndAContinueStillShortIsRefused()
        {
            ToTheRun();
            GameplayCore.Session.HardCurrency = 1;
            Die();
            Commands.Click("ContinueButton");
            Assert.Equal((0, 0), (GameplayCore.Session.HardCurrency, Wallet("hard_currency")));
            Assert.True(GameplayCore.GameUIPanelManager.IsActive("GameHUD"));

            // The second continue costs 2: one run coin can't cover it, so nothing moves and the dialog stays.
            Player.Advance(5f);
            GameplayCore.Session.HardCurrency = 1;
            Die();
            Commands.Click("ContinueButton");
            Assert.Equal((1, 0), (GameplayCore.Session.HardCurrency, Wallet("hard_currency")));
            Assert.True(GameplayCore.GameUIPanelManager.IsActive("Continue"));
        }

        [Fact]
        public void BonusAdStreaksCountWatchedDiscardedAndBlockedGames()
        {
            ToTheRun();
            var summary = GameplayCore.GameUIPanelManager.GetComponentInChildren<SummaryPanel>(true);
            var bonus = summary.GetComponentInChildren<BonusAdSubPanel>(true);
            GameplayCore.GameStateController.EndGameplay();
            bonus.gameObject.SetActive(true);
            bonus.gameObject.SetActive(false);
            Assert.Equal((0, 1), (Ads.GamesInRowWithBonusAdWatched, Ads.GamesInRowWithBonusAdDiscarded));

            // Watched at the maximum in a row: hidden; the second blocked game clears all three streaks.
            Ads.GamesInRowWithBonusAdWatched = 2;
            Assert.False(bonus.CanBeShown());
            bonus.OnPanelSkipped();
            Assert.Equal(1, Ads.GamesInRowWithBonusAdBlocked);
            bonus.OnPanelSkipped();
            Assert.Equal((0, 0, 0), (Ads.GamesInRowWithBonusAdWatched, Ads.GamesInRowWithBonusAdDiscarded, Ads.GamesInRowWithBonusAdBlocked));

            // A claimed bonus pays its rewards and extends the watched streak when the run's scene goes.
            summary.NextPanel();
            summary.NextPanel();
            // Shown again, it reuses its reward views.
            Assert.Equal(((List<Currency>)Wire.Get(bonus, "reward")).Count, ((Transform)Wire.Get(bonus, "rewardsContainer")).childCount);
            Commands.Click("BonusWatchAdButton");
            Player.Advance(3f);
            Assert.Equal((4, 100), (Wallet("hard_currency"), Wallet("soft_currency")));
            Assert.Equal((1, 0), (Ads.GamesInRowWithBonusAdWatched, Ads.GamesInRowWithBonusAdDiscarded));
        }

        [Fact]
        public void AnInterstitialIsForcedOnlyAfterADiscardedBonusAd()
        {
            ToTheRun();
            bool done = false;
            CommandManager.Fire(new OnTryToShowInterstitialAdCommand(() => done = true));
            Assert.True(done);

            Ads.GamesInRowWithBonusAdDiscarded = 1;
            done = false;
            CommandManager.Fire(new OnTryToShowInterstitialAdCommand(() => done = true));
            Assert.False(done);
            Player.Advance(0.1f);
            Assert.True(done);
            Assert.Equal(0, Ads.GamesInRowWithBonusAdDiscarded);

            // No ad to show: on at once, the streak kept.
            HAds.Available = false;
            Ads.GamesInRowWithBonusAdDiscarded = 1;
            done = false;
            CommandManager.Fire(new OnTryToShowInterstitialAdCommand(() => done = true));
            Assert.True(done);
            Assert.Equal(1, Ads.GamesInRowWithBonusAdDiscarded);
        }
    }
}
