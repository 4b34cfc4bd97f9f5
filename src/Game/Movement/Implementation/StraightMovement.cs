/*
 * Moves along its local up axis at its own Speed, ignoring session speed.
 */
using UnityEngine;

namespace Game.Movement.Implementation
{
    public class StraightMovement : MovementBase
    {
        protected override void Move()
        {
            cachedTransform.position += cachedTransform.up * Speed * Time.deltaTime;
        }
    }
}
