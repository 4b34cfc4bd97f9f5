using System;
using Game.Agents;
using Game.Movement.Implementation;

namespace Game.Obstacles
{
    /// <summary>
    /// Static track object with no collision handling.
    /// </summary>
    public class Portal : TrackObject
    {
        protected override Type GetMovementType()
        {
            return typeof(StaticMovement);
        }

        protected override void OnCollisionEnter2D(UnityEngine.Collision2D other)
        {
            //just a stub, no interaction with other objects
        }
    }
}
