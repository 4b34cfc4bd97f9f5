/*
 * The base obstacle. It stays in place, hands its collisions to the collision manager, and fires
 * one lane warning for each indicator prefab in its config whenever it changes lane.
 */
using System;
using Game.Agents;
using Game.Configs;
using Game.Movement.Implementation;
using Game.Core;
using Game.Obstacles.Commands;
using Game.Obstacles.Indicators;
using Game.Utils.Commands;
using UnityEngine;

namespace Game.Obstacles
{
    public class ObstacleBase : TrackObject
    {
        /// <summary>
        /// Null when the assigned config is not an ObstacleConfig.
        /// </summary>
        protected ObstacleConfig Config => config as ObstacleConfig;

        #region Private methods
        
        private void ShowWarning()
        {
            for (int i = 0; i < Config.warningIndicators.Count; i++)
            {
                WarningIndicator item = Config.warningIndicators[i];
                // Empty slots in the configured list are skipped rather than spawning nothing.
                if (item == null)
                {
                    continue;
                }
                CommandManager.Fire(new LaneInDangerCommand(item, this));
            }
        }
        #endregion

        #region Protected methods
        
        protected override Type GetMovementType()
        {
            return typeof(StaticMovement);
        }

        /// <summary>
        /// Collision outcome is decided in CollisionManager, not here.
        /// </summary>
        protected override void OnCollisionEnter2D(Collision2D other)
        {
            GameplayCore.CollisionManager.OnObstacleCollision(this, other);
        }

        protected override void OnLaneChangedHandler(int laneId)
        {
            ShowWarning();
        }
        #endregion

        #region ICollidable Override

        /// <summary>
        /// Sits in the region named for ICollidable but is a plain public method, not an override.
        /// </summary>
        public bool ShouldExplode()
        {
            return Config.shouldExplode;
        }

        #endregion
    }
}
