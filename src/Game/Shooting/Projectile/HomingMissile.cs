/*
 * Missile that steers toward a target instead of flying straight. It reports HomingMovement as its
 * movement type to the base class. When a config is set, it gives that movement the target and the
 * turn rate from HomingMissileConfig.
 */
using System;
using Game.Movement.Api;
using Game.Movement.Implementation;
using Game.Shooting.Config;
using UnityEngine;

namespace Game.Shooting.Projectile
{
    public class HomingMissile : MissileProjectile
    {
        private Transform target;

        /// <summary>
        /// Requires a HomingMissileConfig; any other config type gives null here.
        /// </summary>
        protected HomingMissileConfig Config => config as HomingMissileConfig;

        private Transform Target
        {
            get
            {
                // The target is fetched lazily and cached. It is fetched again whenever the cached
                // transform compares to null, including after Unity destroys it.
                if (target == null)
                {
                    target = Config.targetProvider.GetTarget();
                }

                return target;
            }
        }

        public override void SetConfig(Configs.TrackObjectConfig cfg)
        {
            base.SetConfig(cfg);
            (Movement as HomingMovement).Init(Target, Config.rotationSpeed);
        }

        protected override Type GetMovementType()
        {
            return typeof(HomingMovement);
        }
    }
}
