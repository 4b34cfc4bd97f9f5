/*
 * Moves along local down at session speed plus its own Speed, so Speed adds to the scroll rate.
 */
using Game.Core;
using UnityEngine;

namespace Game.Movement.Implementation
{
    public class DownMovement : MovementBase
    {
        protected override void Move()
        {
            var speed = GameplayCore.Session.Speed + Speed;
            cachedTransform.position += -cachedTransform.up * speed * Time.deltaTime;
        }
    }
}
