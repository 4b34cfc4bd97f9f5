/*
 * Mover that steps forward along its up axis at Speed and, only while inside the track bounds,
 * turns that axis toward the target given to Init.
 */
using Game.Core;
using UnityEngine;

namespace Game.Movement.Implementation
{
    public class HomingMovement : MovementBase
    {
        public float rotationSpeed;

        private Transform target;

        public void Init(Transform target, float rotationSpeed)
        {
            this.target = target;
            this.rotationSpeed = rotationSpeed;
        }

        protected override void Move()
        {
            // Lerping toward position + up with fraction deltaTime × Speed moves deltaTime × Speed
            // units along up, as long as that fraction stays under 1.
            cachedTransform.position =
                Vector3.Lerp(
                    cachedTransform.position,
                    cachedTransform.position + cachedTransform.up,
                    Time.deltaTime * Speed);

            if (GameplayCore.Track.CheckTransformInBounds(transform.position))
            {
                // The target is dereferenced here, so Init must run before the mover's first frame
                // inside bounds.
                cachedTransform.up = Vector3.Lerp(
                    cachedTransform.up,
                    target.position - transform.position,
                    Time.deltaTime * rotationSpeed);
            }
        }
    }
}
