/*
 * Friendly agent moved by input, with armor taken from the current tier upgrade. It clears the
 * screen when a nitro boost ends, and on death it notifies listeners, counts the death and sends
 * analytics.
 */
using System;
using Core;
using Core.Application;
using Game.Boosts;
using Game.Configs;
using Game.Core;
using Game.Movement;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Agents.Player
{
    public class PlayerAgent : Agent
    {
        public static UnityAction<PlayerAgent> OnPlayerDied;

        /// <summary>
        /// Always Friend, whatever team value is serialized.
        /// </summary>
        public override Team TeamId => Team.Friend;

        protected override void OnEnable()
        {
            base.OnEnable();
            // The boost event is static, so OnDisable detaches the handler and disabled players
            // stop receiving it.
            BoostManager.OnBoostDeactivated += OnBoostDeactivated;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            BoostManager.OnBoostDeactivated -= OnBoostDeactivated;
        }

        public override void SetConfig(TrackObjectConfig cfg)
        {
            base.SetConfig(cfg);

            var armorMultiplier = App.TierUpgrade.CurrentLevelItem.armorItem.CurrentLevelItem.armorMultiplier;
            // Runs after the base Setup with armor 1 and replaces it, refilling health with the
            // tier's armor multiplier; a multiplier below 1 reduces every hit.
            Health.Setup(Config.health, armorMultiplier);
        }

        private void OnBoostDeactivated(BoostType boostType, BoostItem boostItem) {

            if (boostType == BoostType.Nitro)
                GameplayCore.ObjectManager.WipeScreen();
        }

        protected override void OnCollisionEnter2D(Collision2D other)
        {
            GameplayCore.CollisionManager.OnPlayerCollision(this, other);
        }

        protected override Type GetMovementType()
        {
            return typeof(InputMovement);
        }

        protected override void Die()
        {
            base.Die();
            OnPlayerDied.Invoke(this);
            // Incremented before the analytics call, so the first death is reported as 1.
            GameplayCore.Session.PlayerDeathCount++;
            Analytics.PlayerDeath(
                GameplayCore.Session.PlayerDeathCount,
                AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager),
                Health.LastDamageProviderId);
        }
    }
}
