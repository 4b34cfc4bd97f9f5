/*
 * Boss mover that descends at session speed times Speed until it drops below TargetPositionY, then
 * sways sideways around the x it had at that moment. The sway follows a sine of a phase that grows
 * with Speed, its width a fraction of the track width, clamped to the track. OnEnable clears the
 * saved position and phase, so each enable restarts the sway. BlockY can halt the descent while
 * the boss is still above the target.
 */
using Game.Core;
using Game.Track.Api;
using UnityEngine;
using UnityEngine.Assertions;

namespace Game.Movement.Implementation
{
    public class BossMovement : MovementBase
    {
        [SerializeField]
        private bool blockY;
        [SerializeField]
        private float xMultipler = .5f;
        [SerializeField]
        private float targetPositionY = 5f;

        private Vector3 startingPosition;
        private float swayPhase;
        private bool isStartingPositionSaved;

        private static float GetRightBoundryPosition => GameplayCore.Track.GetBoundary().right;
        private static float GetLeftBoundryPosition => GameplayCore.Track.GetBoundary().left;

        public float TargetPositionY
        {
            get => targetPositionY;
            set => targetPositionY = value;
        }

        public void BlockY(bool block) => blockY = block;

        /// <summary>
        /// Clamped to 0–0.5; at 0.5 the sway reaches a quarter of the track width to each side.
        /// </summary>
        public void SetXMultipler(float multipler) => xMultipler = Mathf.Clamp(multipler, 0, .5f);

        private void OnEnable()
        {
            isStartingPositionSaved = false;
            swayPhase = 0;
        }

        protected override void Move()
        {
            var yPosition = cachedTransform.position.y;
            var xPosition = cachedTransform.position.x;

            // Descent only continues while at or above the target and not blocked by BlockY. Once
            // below it, y is no longer changed.
            if (cachedTransform.position.y >= TargetPositionY)
            {
                if (!blockY)
                {
                    yPosition -= GameplayCore.Session.Speed * Speed * Time.deltaTime;
                }
            }
            else
            {
                if (!isStartingPositionSaved)
                {
                    // Saved once per enable, so the sway is centered where the descent ended.
                    startingPosition = cachedTransform.position;
                    isStartingPositionSaved = true;
                }

                swayPhase += Speed * Time.deltaTime;
                // Example: a track from -4 to 4 (width 8) with xMultipler 0.5 gives 0.5 × 0.5 × 8
                // = 2, so x swings from start.x - 2 to start.x + 2.
                xPosition = xMultipler * .5f * Mathf.Sin(swayPhase) * (GetRightBoundryPosition - GetLeftBoundryPosition) + startingPosition.x;
                xPosition = Mathf.Clamp(xPosition, GetLeftBoundryPosition, GetRightBoundryPosition);
            }

            // The two-argument constructor sets z to 0.
            cachedTransform.position = new Vector3(xPosition, yPosition);
        }
    }
}
