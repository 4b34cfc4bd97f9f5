/*
 * Downward mover that, during its start wait, slides its x toward the player agent's x; after the
 * wait it moves exactly like DownMovement.
 */
using Game.Core;
using Game.Utils;
using UnityEngine;

namespace Game.Movement.Implementation
{
    public class AimingDownMovement : DownMovement
    {
        private float magicAimSpeedFactor = .3f;

        private float GameplaySpeed => GameplayCore.Session.Speed;
        /// <summary>
        /// The lerp fraction per frame: at 60 fps and session speed 5 it is about 0.0167 × 5 × 0.3
        /// ≈ 0.025, so the mover closes roughly 2.5% of the gap each frame.
        /// </summary>
        private float AimingLerpSpeed => Time.deltaTime * GameplaySpeed * magicAimSpeedFactor;

        protected override void Wait()
        {
            base.Wait();

            // No player agent means no aiming; the base wait still runs.
            if (GameplayCore.ObjectManager.PlayerAgent == null)
            {
                return;
            }

            var position = cachedTransform.position;
            var x = Mathf.Lerp(position.x, GameplayCore.ObjectManager.PlayerAgent.transform.position.x, AimingLerpSpeed);
            position = position.SetX(x);

            cachedTransform.position = position;
        }
    }
}
