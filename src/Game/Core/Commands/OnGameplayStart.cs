/*
 * Starts a run: it notifies the gameplay API, counts the game, reports analytics and resets the
 * score before the intro begins, so the intro starts from a zero score.
 */
using Core;
using Core.Application;
using Core.Sound;
using Game.Boosts;
using Game.Pickups;
using Game.Utils.Commands;
using FenteRa.Api;
using UnityEngine;

namespace Game.Core.Commands
{
    public struct OnGameplayStart : ICommand
    {
        public void Execute ()
        {
            MApi.Gameplay.StartGameplay ();

            App.PlayerProfile.AnalyticsData.GamesCount ++;
            Analytics.GameplayStarted ();
            GameplayCore.ScoreManager.ResetScore ();

            GameplayCore.GameStateController.StartIntro ();
        }
    }
}
