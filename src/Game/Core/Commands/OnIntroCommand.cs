/*
 * Plays the intro under a Nitro boost with input off, then hands control back and starts play.
 */
using Game.Boosts;
using Game.Input.Api;
using Game.Items;
using Game.Utils.Commands;
using SELNOMEX.Utils;
using System.Collections;
using UnityEngine;

namespace Game.Core.Commands
{
    public struct OnIntroCommand : ICommand
    {
        public void Execute ()
        {
            CoroutineManager.StartCoroutine (PlayIntro ());
        }

        private IEnumerator PlayIntro ()
        {
            GameplayCore.Boosts.Activate (BoostType.Nitro);
            yield return null;

            GameplayCore.PlayerInput.IsEnabled = false;
            GameplayCore.TimeController.TweenTimeScale (false, false);

            float time = GameplayCore.Boosts.GetTimeLeft (BoostType.Nitro);
            // WaitForSeconds uses scaled time, so the wait is the boost's remaining time plus one
            // second of game time; a 3 second boost waits about 4.
            yield return new WaitForSeconds (time + 1);

            GameplayCore.PlayerInput.IsEnabled = true;
            GameplayCore.TimeController.TweenTimeScale (GameplayCore.PlayerInput.State == TouchState.Notpressed, false);
            GameplayCore.GameStateController.Play ();
        }
    }
}
