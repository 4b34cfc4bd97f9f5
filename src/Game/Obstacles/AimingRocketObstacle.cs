/*
 * An obstacle that keeps all of ObstacleBase's behaviour and only swaps its movement for
 * AimingDownMovement.
 */
using System;
using Game.Movement.Implementation;

namespace Game.Obstacles
{
    public class AimingRocketObstacle : ObstacleBase
    {
        protected override Type GetMovementType()
        {
            return typeof(AimingDownMovement);
        }
    }
}
