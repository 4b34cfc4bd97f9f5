using System.Linq;
using System.Reflection;
using Core.Application;
using Core.SceneManagement;
using FenteRa.Api;
using Game.Core;
using Game.Core.Commands;
using Game.PlayerProfile;
using Game.UI.Panels;
using Game.Utils.Commands;
using Host;
using SELNOMEX.Ads.API;
using StandIn;
using Xunit;

namespace Game.Tests
{
    // Issue 7, the rules under jobs 18 and 19, in-process on the run as the start builds it.
    [Collection("Player")]
    public class AfterDeathRuleTests
    {
        private static PlayerAdsData Ads => App.PlayerProfile.PlayerAdsData;

        private static int Wallet(string id) => MApi.Economy.GetCurrency(id).amount;

        // Boots to the hub, then loads the run as Play does. The static caches of MApi and App (facades, profile,
        // configs) are dropped first so they bind to this boot, not an earlier test's.
        private static void ToTheRun()
        {
            System.Environment.SetEnvironmentVariable("PLAYER_DATA_DIR", HostRun.NewDataDir());
            foreach (var cache in new[] { typeof(MApi), typeof(App) }.SelectMany(t => t.GetFields(BindingFlags.NonPublic | BindingFlags.Static)).Where(f => !f.IsLiteral))
                cache.SetValue(null, null);
            Player.Reset();
            Scenes.RegisterAll();
            Player.Boot("GAMELOADER");
            Player.Advance(3f);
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
