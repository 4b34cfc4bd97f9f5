/*
 * Base for objects on the track. SetConfig stores the config, attaches the movement component a
 * subclass names and starts the arrival sound cycle. Enabling registers with the object manager;
 * disabling stops coroutines and unregisters. Die drops loot, spawns the death effect, plays the
 * destroy sound and hands the object back to the spawner.
 */
using System;
using System.Collections;
using Core.Application;
using Core.Sound;
using DG.Tweening;
using Game.Configs;
using Game.Core;
using Game.Effects.Api;
using Game.Movement.Api;
using Game.Utils;
using UnityEngine;

namespace Game.Agents
{
    public abstract class TrackObject : MonoBehaviour
    {
        [SerializeField] private Team teamId;
        
        protected TrackObjectConfig config;

        private int laneId;
        /// <summary>
        /// Stays null when GetMovementType returns null.
        /// </summary>
        protected Movement.Implementation.MovementBase Movement;

        protected abstract Type GetMovementType();

        protected abstract void OnCollisionEnter2D(Collision2D other);

        public virtual Team TeamId
        {
            get => teamId;
            set => teamId = value;
        }

        public int LaneId
        {
            get => laneId;
            // Every assignment calls OnLaneChangedHandler, even when the lane is the same.
            set
            {
                laneId = value;
                OnLaneChangedHandler(value);
            }
        }

        public virtual bool IsAlive { get; set; }

        public virtual void SetConfig(TrackObjectConfig cfg)
        {
            config = cfg;
            SetMovement();
            StartCoroutine(WaitToShow());
        }

        public virtual void TweenSpeed(float time, float maxSpeed)
        {
            Movement.TweenSpeed(time, maxSpeed);
        }

        private IEnumerator WaitToShow()
        {
            // This DOTween call is not a coroutine, so StopAllCoroutines does not cancel it;
            // PlayDelayedAudio checks IsAlive instead.
            DOVirtual.DelayedCall(.75f, PlayDelayedAudio);
            // Waits one frame at a time while the object is alive and above the camera's top edge,
            // then plays the show sound once as it comes into view.
            while (IsAlive && transform.position.y > GameplayCore.CameraController.TopScreenWorldPosition.y)
            {
                yield return null;
            }

            if (IsAlive)
                App.Sound.PlaySound(config.showSound);
        }

        private void PlayDelayedAudio()
        {
            if (IsAlive)
                App.Sound.PlaySound(config.offScreenSound);
        }

        protected virtual void OnEnable()
        {
            Register();
            // Agents override IsAlive to read Health, so for them this write does not change what
            // IsAlive returns.
            IsAlive = true;
        }

        protected virtual void OnDisable()
        {
            IsAlive = false;
            StopAllCoroutines();
            Unregister();
        }

        protected virtual void Awake()
        {
        }

        public virtual void Kill()
        {
            Die();
        }

        protected virtual void Die()
        {
            DropLoot();
            SpawnDeathEffect();
            App.Sound.PlaySound(config.destroySound);
            GameplayCore.Spawner.Despawn(gameObject);
            IsAlive = false;
        }

        private void SpawnDeathEffect()
        {
            // None spawns nothing, Custom spawns the config's own prefab, and any other value is
            // spawned as a particle of that type.
            if (config.destroyEffect == VisualEffectType.None)
                return;

            if (config.destroyEffect == VisualEffectType.Custom)
            {
                GameplayCore.Spawner.Spawn(config.customDestroyEffect, transform.position);
            }
            else
            {
                GameplayCore.VisualEffectsSpawner.SpawnParticle(config.destroyEffect, transform.position);
            }
        }

        private void DropLoot()
        {
            if (!config.lootTable.IsValid)
                return;

            // A null result drops nothing; otherwise each entry becomes one pickup at this
            // position.
            var weighted = config.lootTable.GetWeighted();
            
            if (weighted != null)
                foreach (var t in weighted)
                    GameplayCore.Spawner.SpawnTrackObject<Pickups.Pickup>(t, transform.position);
        }

        private void SetMovement()
        {
            var movementType = GetMovementType();

            if (movementType != null)
            {
                Movement = gameObject.GetOrAddComponent<Movement.Implementation.MovementBase>(movementType);
                Movement.SetConfig(config.movementData);
            }
        }

        protected virtual void OnLaneChangedHandler(int laneId) { }

        private void Register()
        {
            // The null-conditional lets objects enable while no ObjectManager exists.
            GameplayCore.ObjectManager?.Register(this);
        }

        private void Unregister()
        {
            GameplayCore.ObjectManager?.Unregister(this);
        }
    }
}
