/*
 * An obstacle that behaves like ObstacleBase but moves with DownMovement.
 */
using System;
using Game.Movement.Implementation;

namespace Game.Obstacles
{
    public class RocketObstacle : ObstacleBase
    {
        protected override Type GetMovementType()
        {
            return typeof(DownMovement);
        }
    }
}
