using System.Collections.Generic;
using System.Linq;
using FenteRa.Api;
using FenteRa.Currencies.Api;
using FenteRa.Currencies.Signals;
using FenteRa.Gameplay.Api;
using FenteRa.Installers;
using FenteRa.Leveling.Api;
using FenteRa.Leveling.Implementation;
using FenteRa.Leveling.Implementation.Configs;
using FenteRa.Leveling.Implementation.Signals;
using FenteRa.Shop.API;
using FenteRa.Shop.Data;
using FenteRa.Shop.Signals;
using FenteRa.Upgrades.Api;
using FenteRa.Upgrades.Signals;
using Host;
using StandIn;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests
{
    // The meta models as MetaInstaller binds them in the project context, after ConfigInitializer ran.
    [Collection("Player")]
    public class MetaTests
    {
        /// <summary>
        /// The order matters: Fresh resets the data folder and caches first, and CONFIGS_INIT boots
        /// before META so the installer binds after ConfigInitializer ran. Passing the same dataDir
        /// to two calls lets the second boot read what the first saved.
        /// </summary>
        private static DiContainer Meta(string dataDir = null)
        {
            InProcess.Fresh(dataDir);
            BootScenes.Register();
            Player.Boot("CONFIGS_INIT");
            // The scene builder only creates the ProjectContext object with MetaInstaller as its
            // installer; booting the scene is what makes ProjectContext.Instance available.
            Player.RegisterScene("META", () =>
            {
                var go = Wire.Obj("ProjectContext");
                Wire.Add<ProjectContext>(go).Installers.Add(Wire.Add<MetaInstaller>(go));
            });
            Player.Boot("META");
            return ProjectContext.Instance.Container;
        }

        /// <summary>
        /// The list is live: it must be made before the action, and every later signal of type T is
        /// appended to it in firing order.
        /// </summary>
        private static List<T> Fired<T>(DiContainer container)
        {
            var fired = new List<T>();
            container.Resolve<SignalBus>().Subscribe<T>(fired.Add);
            return fired;
        }

        [Fact]
        public void CurrencyChangesFireTheSignalAndRemovingMoreThanHeldIsRefused()
        {
            var container = Meta();
            var money = container.Resolve<ICurrencyModel>();
            var changes = new List<int>();
            // Each entry is the balance after a change, so the refused removal of 31 from 30 adds
            // nothing: 30 after the add, 20 after removing 10.
            container.Resolve<SignalBus>().Subscribe<OnCurrencyChangedSignal>(s => changes.Add(s.currency.amount));
            money.AddCurrency("soft_currency", 30);
            Assert.False(money.TryRemoveCurrency("soft_currency", 31));
            Assert.True(money.TryRemoveCurrency("soft_currency", 10));
            Assert.Equal(new[] { 30, 20 }, changes);
        }

        [Fact]
        public void AnUpgradeIsPaidAndSavedAndAnUnaffordableOneIsSignalled()
        {
            var container = Meta();
            var money = container.Resolve<ICurrencyModel>();
            var upgrades = container.Resolve<IUpgradesModel>();
            var paid = Fired<ItemUpgradedSignal>(container);
            var refused = Fired<ItemUnaffordableSignal>(container);
            money.AddCurrency("soft_currency", 15);

            // 15 soft currency covers the first level; the price is read from the paid signal
            // instead of being fixed here, so the balance check is 15 minus that price.
            Assert.True(upgrades.TryUpgrade("Tier1Armor"));
            Assert.Equal(1, upgrades.GetLevel("Tier1Armor"));
            Assert.Equal(15 - paid.Single().price.amount, money.GetCurrency("soft_currency").amount);
            // The saved upgrades are JSON under the PlayerPrefs key "upgrade_data", holding the id
            // and the new level.
            Assert.Contains("{\"id\":\"Tier1Armor\",\"level\":1", PlayerPrefs.GetString("upgrade_data"));

            // What is left after the first payment doesn't cover the next level, so the upgrade is
            // refused, signalled once, and the level stays 1.
            Assert.False(upgrades.TryUpgrade("Tier1Armor"));
            Assert.Single(refused);
            Assert.Equal(1, upgrades.GetLevel("Tier1Armor"));
        }

        [Fact]
        public void LevelUpsClaimTheirRewards()
        {
            var leveling = Meta().Resolve<LevelingModel>();
            var claimed = Fired<OnLevelingRewardClaimedSignal>(ProjectContext.Instance.Container);
            int soft = MApi.Economy.GetCurrency("soft_currency").amount;

            // 35 experience carries the player across two levels, each claiming its own reward,
            // for levels 1 and 2 in that order.
            leveling.AddExperience(35);

            Assert.Equal(2, leveling.GetCurrentLevel());
            Assert.Equal(new[] { 1, 2 }, claimed.Select(c => c.levelingReward.level));
            // The expected soft balance adds only the first claim's count.
            Assert.Equal(soft + claimed[0].levelingReward.count, MApi.Economy.GetCurrency("soft_currency").amount);
        }

        [Fact]
        public void ALevelMissingFromTheTableLiesBetweenItsNeighbours()
        {
            // Level 4 is absent from the table, so it lies half way between level 2 (30) and level
            // 6 (70): 30 + (70 - 30) / 2 = 50.
            var config = ScriptableObject.CreateInstance<PlayerLevelingConfig>();
            Wire.Set(config, "experienceLevels", new List<LevelingData>
            {
                new LevelingData { level = 0, experience = 0 },
                new LevelingData { level = 2, experience = 30 },
                new LevelingData { level = 6, experience = 70 },
            });
            Assert.Equal(50f, config.GetExperienceForLevel(4));
        }

        [Fact]
        public void ContinuePriceRisesWithinARunAndResetsAtItsEnd()
        {
            var container = Meta();
            var gameplay = container.Resolve<IGameplayModel>();
            // 3 hard currency pays exactly two continues: the first at 1, after which the price is
            // 2, then the second at 2, leaving 0 so CanContinue is false; ending the run drops the
            // price back to 1.
            container.Resolve<ICurrencyModel>().AddCurrency("hard_currency", 3);

            Assert.True(gameplay.TryContinue());
            Assert.Equal(2, gameplay.GetContinueData().amount);
            Assert.True(gameplay.TryContinue());
            Assert.False(gameplay.CanContinue());
            gameplay.EndGameplay();
            Assert.Equal(1, gameplay.GetContinueData().amount);
        }

        [Fact]
        public void AnUnpaidPurchaseIsReportedFailedAndAPaidOneIsGrantedAndCounted()
        {
            var container = Meta();
            var failed = Fired<OnPurchaseFailureSignal>(container);
            var succeeded = Fired<OnPurchaseSuccessSignal>(container);
            string id = container.Resolve<List<InAppProduct>>().First().id;
            var wallet = container.Resolve<ICurrencyModel>();

            container.Resolve<IPurchaseModel>().BuyProduct(id);

            Assert.Equal(id, failed.Single().productInfo.ProductId);
            Assert.Equal(0, container.Resolve<IPurchaseModel>().ProductBoughtCount(id));
            Assert.Equal(0, wallet.GetCurrency("hard_currency").amount);

            SELNOMEX.Purchases.API.HPurchases.SucceedPurchases = true;
            container.Resolve<IPurchaseModel>().BuyProduct(id);

            Assert.Single(succeeded);
            Assert.Equal(1, container.Resolve<IPurchaseModel>().ProductBoughtCount(id));
            // The paid purchase grants 50 hard currency and raises the bought count to 1.
            Assert.Equal(50, wallet.GetCurrency("hard_currency").amount);
        }

        [Fact]
        public void SavedStateIsReadBackFromPlayerPrefs()
        {
            // Both boots share this folder, so the second Meta resets every cache but reads back
            // the PlayerPrefs the first one saved.
            string dir = HostRun.NewDataDir();
            var container = Meta(dir);
            container.Resolve<ICurrencyModel>().AddCurrency("hard_currency", 7);
            container.Resolve<IUpgradesModel>().ForceUpgrade("Tier1MainWeapon", 2);
            container.Resolve<LevelingModel>().AddExperience(12);
            // Each model is saved explicitly before rebooting.
            container.Resolve<ICurrencyModel>().Save();
            container.Resolve<IUpgradesModel>().Save();
            container.Resolve<LevelingModel>().Save();

            container = Meta(dir);

            Assert.Equal(7, container.Resolve<ICurrencyModel>().GetCurrency("hard_currency").amount);
            Assert.Equal(2, container.Resolve<IUpgradesModel>().GetLevel("Tier1MainWeapon"));
            Assert.Equal(12f, container.Resolve<LevelingModel>().GetCurrentExperience());
        }
    }
}
