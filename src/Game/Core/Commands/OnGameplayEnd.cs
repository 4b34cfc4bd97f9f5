/*
 * Closes a run: ends gameplay, reports the score, opens the summary screen and adds experience.
 */
using Core;
using Game.Boosts;
using Game.Utils.Commands;
using UnityEngine;

namespace Game.Core.Commands
{
    public struct OnGameplayEnd : ICommand
    {
        public void Execute ()
        {
            FenteRa.Api.MApi.Gameplay.EndGameplay ();
            Analytics.GameplayFinished (AnalyticsUtils.GetAnalyticsScoreData (GameplayCore.ScoreManager));

            GameplayCore.TimeController.TweenTimeScale (false, true);
            GameplayCore.GameUIPanelManager.Open ("SummaryScreen", false);

            // The cast truncates: a distance score of 1234.5 with factor 0.1 gives 123.45, so 123
            // experience.
            GameplayCore.Session.Experience += (int)(GameplayCore.ScoreManager.DistanceScore * GameplayCore.ExperienceConfig.scoreToExperienceFactor);
        }
    }
}
