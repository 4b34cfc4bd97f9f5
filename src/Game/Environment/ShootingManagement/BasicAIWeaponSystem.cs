/*
 * Runs AI firing: TryStartFiring starts one coroutine per gun. Each coroutine waits until the
 * player exists and this object is in the upper half of the track, then waits out the gun's
 * initial delay. After that it aims at the player and calls Fire every frame while the component
 * stays active and enabled.
 */
using System.Collections;
using System.Linq;
using Game.Core;
using Game.Environment.GunManagement;
using UnityEngine;

namespace Game.Environment.ShootingManagement
{
    public class BasicAIWeaponSystem : AIWeaponsSystem
    {
        private Transform cachedTransform;

        private Vector3 PlayerPosition =>
            GameplayCore.ObjectManager?.PlayerAgent?.transform.position ?? Vector3.zero;

        private bool ShootingCheck =>
            GameplayCore.ObjectManager != null &&
            GameplayCore.ObjectManager.PlayerAgent != null &&
            IsInHalfTrackBounds;
        
        /// <summary>
        /// True between the midpoint of the track's bottom and top and the top itself; with bottom
        /// -5 and top 5 that means 0 &lt; y &lt; 5.
        /// </summary>
        private bool IsInHalfTrackBounds => transform.position.y >
                                            (GameplayCore.Track.GetBoundary().bottom +
                                             GameplayCore.Track.GetBoundary().top) / 2 &&
                                            transform.position.y < GameplayCore.Track.GetBoundary().top;


        protected void Awake()
        {
            cachedTransform = transform;
        }

        protected override void TryStartFiring()
        {
            if (weapons != null && weapons.Any())
            {
                for (int i = 0; i < weapons.Count; i++)
                {
                    var weapon = weapons[i];
                    StartCoroutine(FireSpecificGunCoroutine(weapon.Item2));
                }
            }
        }

        private void AimAtPosition(Transform transformToAim, Vector3 positionToAimAt)
        {
            // Rotates this object, not the gun. Guns created by PrepareGunsBasedOnData are its
            // children, so their up axis, which sets the shot direction, turns with it.
            transformToAim.up = (positionToAimAt - transform.position).normalized;
        }

        private IEnumerator FireSpecificGunCoroutine(Gun gun)
        {
            while (!ShootingCheck && isActiveAndEnabled)
            {
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForSeconds(gun.InitialDelay);

            while (isActiveAndEnabled)
            {
                if (ShootingCheck)
                {
                    AimAtPosition(cachedTransform, PlayerPosition);
                    // Called every frame; the gun's own FireRate check decides when a shot
                    // actually leaves.
                    gun.Fire();
                }

                yield return new WaitForEndOfFrame();
            }
        }
    }
}
