/*
 * Starts the game in its own process through HostRun, feeds it typed commands and checks that the
 * expected log lines come out in order. The save tests keep one temporary data folder across runs:
 * a first run quits to write its PlayerPrefs saves, the test reads or edits them, and a second run
 * shows the effect.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Game.Tests.HostRun;

namespace Game.Tests
{
    // Through the start: boot, save and restore, energy, the dev panel and analytics.
    public class BootTests
    {
        [Fact]
        public void BootsFromTheLoaderToTheHub()
        {
            // InOrder searches for each part from where the previous one was found, so these lines
            // must appear in this order, from the scene loads through to the final ui dump.
            InOrder(HostRun.Run("wait 3\nui\n"), "[scene] loaded GAMELOADER", "Loading scene: CONFIGS_INIT", "MasterConfig initialized",
                "[scene] loaded CONFIGS_INIT", "Meta Installed", "[scene] loaded APP_INIT", "[scene] loaded HUB",
                "[scene] unloaded GAMELOADER", "[ui] panel MainMenu", "[ui] page Pages 1 HomePage");
        }

        [Fact]
        public void LaunchAndFocusEventsReachAnalyticsWithParameters()
        {
            InOrder(HostRun.Run("wait 2\npause\n"), "Analytics consent: False",
                "Analytics [hbi,firebase,apps_flyer] launch sku=game sessions=0", "st1=launch exp=0 active_gun=0",
                "Analytics [hbi,firebase] launch_opened sku=game sessions=1", "fuel=5 max_fuel=5",
                "Analytics [hbi,firebase] focus_lost", "st1=focus st2=menu");
        }

        [Fact]
        public void QuitSavesAndTheNextStartReadsTheProfile()
        {
            string dir = HostRun.NewDataDir();
            HostRun.Run("wait 2\nquit\n", dir);
            // The first start quits with a sessions count of 1 saved, and the second start reports
            // 2, so each start adds one to the saved count.
            Assert.Equal(1, (int)Saved(dir, "player_profile_data")["analyticsData"]["sessionsCount"]);
            Assert.Contains("launch_opened sku=game sessions=2", HostRun.Run("wait 2\n", dir));
        }

        [Fact]
        public void EnergyRenewsWhileClosedPausedAndOpen()
        {
            string dir = HostRun.NewDataDir();
            HostRun.Run("wait 2\nquit\n", dir);
            // Closed 130 s with 1 energy: two points come at the start; the third is due while paused, where no frame
            // runs (the countdown stands), and comes with the first frame after; the fourth a minute later, while open.
            var money = Saved(dir, "currency_data");
            // Only the energy amount and the renew clock are changed; Save rewrites these two keys
            // and keeps every other saved key.
            money["list"].AsArray().First(c => (string)c["id"] == "energy")["amount"] = 1;
            var profile = Saved(dir, "player_profile_data");
            profile["lastEnergyRenewTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 130;
            Save(dir, ("currency_data", money), ("player_profile_data", profile));

            // Each pause logs focus_lost with the fuel. After the first second it reads 3. After
            // 40 s more it is still 3. After the 0.1 s that follows the paused 20 s it reads 4,
            // and after the last minute it reads 5.
            string log = HostRun.Run("wait 1\npause\nresume\nwait 40\nui\npause\nwait 20\nui\nresume\nwait 0.1\npause\nresume\nwait 60\npause\n", dir);
            var fuel = Regex.Matches(log, @"focus_lost .*? fuel=(\d+)").Select(m => m.Groups[1].Value);
            Assert.Equal(new[] { "3", "3", "4", "5" }, fuel);
            // The two ui dumps come one just before the pause and one during it, so equal seconds
            // show that the countdown did not move while paused.
            int[] countdown = Numbers(log, @"EnergyTimerLabel: 00:00:(\d+)");
            Assert.Equal(2, countdown.Length);
            Assert.Equal(countdown[0], countdown[1]);
        }

        [Fact]
        public void DevActionRaisesEveryUpgradeLevel()
        {
            string dir = HostRun.NewDataDir();
            string log = HostRun.Run("wait 2\ndev Upgrade All +1\ndev No Such\n", dir);
            // An unknown dev action is not run, and the reply lists the action names that exist.
            Assert.Contains("[dev] no action 'No Such'; actions: Upgrade All +1", log);
            var levels = Saved(dir, "upgrade_data")["list"].AsArray().ToDictionary(u => (string)u["id"], u => (int)u["level"]);
            // The saves are read after the process has ended, and each of the four listed upgrades
            // must read level 1.
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "Tier1Armor", "Tier2MainWeapon", "Nitro", "Score" }.Select(id => levels[id]));
        }
    }
}
