/*
 * Scrolls down at exactly the session speed, ignoring its own Speed, along world down or along its
 * own down as captured in Awake.
 */
using Game.Core;
using Game.Utils;
using UnityEngine;

namespace Game.Movement.Implementation
{
    public class StaticMovement : MovementBase
    {
        [SerializeField]
        private bool useGlobalTransform;

        private Vector3 direction;

        protected override void Awake()
        {
            base.Awake();

            // Captured once, so later rotation of the object doesn't change the scroll direction.
            direction = useGlobalTransform ? Vector3.up : cachedTransform.up;
        }

        protected override void Move()
        {
            cachedTransform.position -=
                direction * GameplayCore.Session.Speed * Time.deltaTime;
        }
    }
}
