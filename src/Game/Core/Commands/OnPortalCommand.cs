/*
 * Runs a portal sequence: it starts the Portal boost, shakes the camera for the boost's remaining
 * time, switches to the space material and stops spawning.
 */
using Game.Boosts;
using Game.Utils.Commands;
using SELNOMEX.Utils;
using System.Collections;
using UnityEngine;

namespace Game.Core.Commands
{
    public struct OnPortalCommand : ICommand
    {
        public void Execute ()
        {
            CoroutineManager.StartCoroutine (PlayPortalEffect ());
        }

        private IEnumerator PlayPortalEffect ()
        {
            GameplayCore.Boosts.Activate (BoostType.Portal);
            yield return null;

            float time = GameplayCore.Boosts.GetTimeLeft (BoostType.Portal);
            GameplayCore.CameraShake.Shake (time, 0.185f);

            GameplayCore.LevelColorSetController.SetSpaceMaterial ();

            GameplayCore.TimeController.TweenTimeScale (false, true);
            GameplayCore.SpawnStrategy.IsSpawningEnabled = false;

            // After the boost time the background changes, and spawning stays off for one more
            // second before play resumes; both waits are in scaled time.
            yield return new WaitForSeconds (time);

            GameplayCore.LevelColorSetController.ChangeBackground ();
            yield return new WaitForSeconds (1);

            GameplayCore.SpawnStrategy.IsSpawningEnabled = true;
            GameplayCore.GameStateController.Play ();
        }
    }
}
