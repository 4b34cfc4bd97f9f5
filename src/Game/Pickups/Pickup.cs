/*
 * A collectible track object driven by physics movement. Use fires the command that matches its
 * configured resource type and then removes the pickup with Die. Its own collisions do nothing.
 * The effect is handled by whatever calls Use.
 */
using System;
using Game.Agents;
using Game.Configs;
using Game.Movement.Implementation;
using Game.Pickups.Commands;
using Game.Utils.Commands;
using UnityEngine;

namespace Game.Pickups
{
    public class Pickup : TrackObject
    {
        private MovementBase movement;

        /// <summary>
        /// Null when the assigned config is not a PickupConfig.
        /// </summary>
        private PickupConfig Config => config as PickupConfig;

        #region Public methods

        public void Use()
        {
            // Every type except Boost passes resourceAmount to its command. Boost passes boostType
            // instead.
            switch (Config.pickupResourceType)
            {
                case PickupResourceType.Health:
                {
                    CommandManager.Fire(new HealthPickupCommand(Config.resourceAmount));
                    break;
                }
                case PickupResourceType.Experience:
                {
                    CommandManager.Fire(new ExperiencePickupCommand(Config.resourceAmount));
                    break;
                }
                case PickupResourceType.HardCurrency:
                {
                    CommandManager.Fire(new HardCurrencyPickupCommand(Config.resourceAmount));
                    break;
                }
                case PickupResourceType.SoftCurrency:
                {
                    CommandManager.Fire(new SoftCurrencyPickupCommand(Config.resourceAmount));
                    break;
                }
                case PickupResourceType.Boost:
                {
                    CommandManager.Fire(new BoostPickupCommand(Config.boostType));
                    break;
                }
                // An unknown resource type throws before Die, so the pickup stays in play.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Runs only after one command has been fired.
            Die();
        }

        #endregion
        


        #region Protected methods

        protected override Type GetMovementType()
        {
            return typeof(PhysicsMovement);
        }

        /// <summary>
        /// Empty on purpose, so the base collision handling is replaced by nothing.
        /// </summary>
        protected override void OnCollisionEnter2D(Collision2D other)
        {
            //just a stub, no interaction with other objects
        }

        #endregion
    }
}
