/*
 * Fires projectiles through an injected spawner, limited by FireRate, as a burst laid out side by
 * side along the gun's right axis. Set and SetSpawner must both be called before Fire, and
 * WeaponsSystem does this when it sets up the other properties. Each shot splits the scaled damage
 * across the burst, raises OnGunFired and plays the shoot sound.
 */
using System;
using Core;
using Core.Application;
using Core.Sound;
using Game.Agents;
using Game.Core;
using Game.ObjectManagement.Api;
using Game.Shooting.Config;
using Game.Shooting.Projectile;
using UnityEngine;

namespace Game.Environment.GunManagement
{
    public class Gun : MonoBehaviour
    {
        public event Action<Gun> OnGunFired;

        public float GunDamageModifer { get; set; } = 1.0f;
        public int BurstCount { get; set; } = 1;
        public float ShootingAngleSpread { get; set; } = 3f;

        public ProjectileConfig ProjectileConfig
        {
            get => projectileConfig;
            set => projectileConfig = value;
        }

        public GunPointType PointType => gunData.pointType;
        public float InitialDelay => gunData.initialShootingDelay;
        public float FireRate { get; set; }
        public float BurstOffset { get; set; }
        public Team TeamId { get; set; }
        /// <summary>
        /// FireRate is a minimum interval in seconds, not shots per second, and a shot needs
        /// strictly more than that interval since the last one.
        /// </summary>
        private bool CanFire => Time.time - lastFiredTime > FireRate;

        private ISpawner spawner;
        private GunData gunData;
        private float lastFiredTime;

        [SerializeField] private ProjectileConfig projectileConfig;

        public void Set(GunData gunData)
        {
            this.gunData = gunData;
        }

        public void Fire()
        {
            if (CanFire)
            {
                lastFiredTime = Time.time;

                for (int i = 0; i < BurstCount; i++)
                {
                    // One random angle per projectile drives both a small sideways shift and the
                    // rotation of its direction about z.
                    var randomOffset = UnityEngine.Random.Range(-ShootingAngleSpread,
                        ShootingAngleSpread);

                    // Damage is split evenly, so a burst of 3 with scaled damage 30 gives three
                    // projectiles of 10.
                    spawner.SpawnTrackObject<ProjectileBase>(ProjectileConfig,
                            GetProjectilePosition(i) + GetMinorShootingOffset(randomOffset),
                            GetMinorRotationOffset(randomOffset) * transform.up)
                        .Set(GetScaledDamage() / BurstCount, TeamId);
                }

                OnGunFired?.Invoke(this);
                App.Sound.PlaySound(SoundType.Shoot);
            }
        }

        public void SetSpawner(ISpawner spawner)
        {
            this.spawner = spawner;
        }

        private float GetScaledDamage()
        {
            int score = GameplayCore.ScoreManager.TotalScore;
            // During a boss spawn the raw gun damage is used and GunDamageModifer is not applied.
            if (GameplayCore.SpawnStrategy.IsBossSpawn)
                return gunData.damage;

            // Score 500 with effectiveRange 1000 evaluates DamageScale at 0.5.
            float normalized = score / (float) gunData.effectiveRange;

            return App.GameConfig.DamageScale.Evaluate(normalized) * GunDamageModifer;
        }

        private Vector3 GetMinorShootingOffset(float offset)
        {
            // An angle of 0.3 gives a 0.03 shift, and any angle beyond 0.5 reaches the 0.05 cap.
            return Mathf.Clamp(offset / 10f, -0.05f, 0.05f) * Vector3.right;
        }

        private Quaternion GetMinorRotationOffset(float angle)
        {
            return Quaternion.AngleAxis(angle, Vector3.forward);
        }

        private Vector3 GetProjectilePosition(int burstIdx)
        {
            Vector3 offset;

            // Even counts sit in mirrored pairs at half-offset steps: with 4, indices 0 and 1 sit
            // at -0.5 and +0.5 BurstOffset, and 2 and 3 at -1.5 and +1.5.
            if (BurstCount % 2 == 0)
            {
                if (burstIdx % 2 == 0)
                {
                    offset = -transform.right * (BurstOffset / 2 + burstIdx * BurstOffset / 2);
                }
                else
                {
                    offset = transform.right * (BurstOffset / 2 + (burstIdx - 1) * BurstOffset / 2);
                }
            }
            else
            {
                // Odd counts start at the centre, then odd indices go right and even ones go left
                // using integer division; with 5 the offsets are 0, +1, -1, +2 and -2 times
                // BurstOffset.
                if (burstIdx == 0)
                {
                    offset = Vector3.zero;
                }
                else if (burstIdx % 2 == 0)
                {
                    offset = -transform.right * (burstIdx / 2 * BurstOffset);
                }
                else
                {
                    offset = transform.right * ((burstIdx + 1) / 2 * BurstOffset);
                }
            }

            return transform.position + offset;
        }
    }
}
