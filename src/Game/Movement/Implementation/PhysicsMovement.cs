/*
 * Falls at Speed while drifting sideways at a random x speed between -3 and 3 chosen in
 * OnConfigSet, reversing that drift whenever it pushes past a track edge.
 */
using Game.Track.Api;
using Game.Core;
using UnityEngine;

namespace Game.Movement.Implementation
{
    public class PhysicsMovement : MovementBase
    {
        private Vector3 movement;
        private float xSpeed = 1f;

        private static float GetRightBoundryPosition => GameplayCore.Track.GetBoundary().right;
        private static float GetLeftBoundryPosition => GameplayCore.Track.GetBoundary().left;

        protected override void OnConfigSet()
        {
            base.OnConfigSet();
            xSpeed = Random.Range(-3f, 3f);
        }

        protected override void Move()
        {
            if (ShouldBounceOffBoundary())
            {
                // The direction flips only while it still points outward, so an object past the
                // edge heads back in.
                xSpeed = -xSpeed;
            }

            movement.x = Time.deltaTime * xSpeed;
            movement.x = Mathf.Clamp(movement.x, GetLeftBoundryPosition, GetRightBoundryPosition);
            // Falls at Speed alone; the session speed is not added here.
            movement.y = -Speed * Time.deltaTime;
            transform.position += movement;
        }

        private bool ShouldBounceOffBoundary()
        {
            var position = cachedTransform.position;

            // Example: right boundary 4, x at 4.1, xSpeed 2 flips to -2; on the next frame xSpeed
            // is negative, so it doesn't flip back while still past the edge.
            return position.x >= GetRightBoundryPosition && xSpeed > 0 || position.x <= GetLeftBoundryPosition && xSpeed < 0;
        }
    }
}
