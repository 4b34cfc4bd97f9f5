/*
 * Moves down along its local up at session speed plus Speed, while Rotate sets its z angle to
 * maxRotation × sin(time × sineSpeed), so its heading and path weave. Rotate reads data directly,
 * so SetConfig must have run.
 */
using Game.Core;
using UnityEngine;

namespace Game.Movement.Implementation
{
    public class SineMovement : MovementBase
    {
        protected override void Rotate()
        {
            cachedTransform.rotation = Quaternion.Euler(0, 0, data.maxRotation * Mathf.Sin(Time.time * data.sineSpeed));
        }

        protected override void Move()
        {
            var speed = GameplayCore.Session.Speed + Speed;
            cachedTransform.position += -cachedTransform.up * speed * Time.deltaTime;
        }
    }
}
