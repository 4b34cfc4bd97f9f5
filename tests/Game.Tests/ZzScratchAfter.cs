using Game.Core;
using Host;
using StandIn;
using Xunit;

namespace Game.Tests
{
    [Collection("Player")]
    public class ZzScratchAfter
    {
        private static void Step(string what, float wait)
        {
            System.Console.WriteLine(">>> " + what);
            if (what.StartsWith("click ")) Commands.Click(what.Substring(6));
            Player.Advance(wait);
            if (what != "") Commands.Ui();
        }

        [Fact]
        public void Walk()
        {
            typeof(AfterDeathRuleTests).GetMethod("ToTheRun", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            GameplayCore.Session.SoftCurrency = 10;
            GameplayCore.Session.HardCurrency = 2;
            GameplayCore.Session.Experience = 35;
            GameplayCore.ObjectManager.PlayerAgent.Health.Kill();
            Step("died", 2.5f);
            Step("click SkipContinueButton", 0.1f);
            Step("tally", 3f);
            Step("click MotivationNextButton", 0.5f);
            Step("fill", 3f);
            Step("click LevelRewardOk", 3f);
            Step("click LevelRewardOk", 3f);
            Step("click DoubleCoinsButton", 2f);
            Step("click ExitSummaryButton", 2.5f);
            Step("click BonusSkipButton", 2f);
        }
    }
}
