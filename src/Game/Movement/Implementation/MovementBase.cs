/*
 * Common frame loop for all movers. Update does nothing while the session speed is zero or less,
 * calls Wait during the configured start delay, raises Speed toward the target speed, then calls
 * Rotate and Move. SetConfig, called after Awake has cached the transform, sets the speed,
 * starting rotation and spawn time; without it only Rotate and Move run. TweenSpeed ramps Speed
 * from a given value back up to its current one.
 */
using Game.Configs;
using Game.Core;
using Game.Track.Api;
using Game.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;

namespace Game.Movement.Implementation
{
    public abstract class MovementBase : MonoBehaviour
    {
        protected Transform cachedTransform;
        protected MovementData data;

        private Tweener speedTween;
        private float spawnTime;
        private bool speedTweenActive;

        protected abstract void Move();
        public float Speed { get; set; }

        /// <summary>
        /// Acceleration stops once Speed reaches targetSpeed, though the last frame's step can
        /// carry it slightly past.
        /// </summary>
        private bool IsAccelerating => data.accelerate && Speed < data.targetSpeed;

        public virtual void SetConfig(MovementData movementData)
        {
            data = movementData;

            var gameSpeed = GameplayCore.Session.Speed;
            var movementSpeed = movementData.startSpeed;

            // A start speed near zero (below 0.01 in magnitude) falls back to the session speed:
            // with startSpeed 0 and session speed 4, Speed becomes 4.
            Speed = Mathf.Abs(movementSpeed) < .01f ? gameSpeed : movementSpeed;

            if (data.rotate)
            {
                // Relies on cachedTransform from Awake, so SetConfig must come after Awake.
                cachedTransform.rotation = Quaternion.Euler(0, 0, data.startRotationRange.GetRandomValue());
            }

            // Marks the start of the startWaitTime delay measured in Update.
            spawnTime = Time.time;

            OnConfigSet();
        }

        protected virtual void Awake()
        {

            cachedTransform = transform;
        }

        private void Update()
        {
            if (GameplayCore.Session.Speed <= 0)
            {
                return;
            }

            if (data != null)
            {
                // Example: startWaitTime 1.5 with spawnTime 10 means only Wait runs until
                // Time.time reaches 11.5.
                if ((Time.time - spawnTime) < data.startWaitTime)
                {
                    Wait();
                    return;
                }

                if (IsAccelerating)
                {
                    // Per-frame step: acceleration 2 at 60 fps adds about 0.033 to Speed each
                    // frame.
                    Speed += data.acceleration * Time.deltaTime;
                }
            }

            Rotate();
            Move();
        }

        protected virtual void Rotate()
        {
            if (data != null && data.rotate && !Mathf.Approximately(data.rotationSpeed, 0))
            {
                cachedTransform.Rotate(0, 0, data.rotationSpeed * Time.deltaTime);
            }
        }

        public void TweenSpeed(float time, float initialSpeed)
        {
            // A running ramp is completed first, so its target speed is the one kept.
            speedTween?.Kill(true);
            speedTweenActive = true;
            // The speed at call time is the ramp's end value: with Speed 6, TweenSpeed(1, 0) goes
            // from 0 to 6 over one second, rising fastest at first because of OutQuart.
            var cachedSpeed = Speed;

            speedTween = DOVirtual.Float(initialSpeed, cachedSpeed, time, value => Speed = value).SetEase(Ease.OutQuart)
                .OnComplete(() =>
                {
                    speedTweenActive = false;
                    Speed = cachedSpeed;
                });
        }

        protected virtual void OnDisable()
        {
            // Killed without completing, so Speed keeps whatever partial ramp value it had when
            // disabled.
            speedTween?.Kill();
        }

        protected virtual void Wait() { }

        protected virtual void OnConfigSet() { }

        private void OnDrawGizmos()
        {
            if (cachedTransform == null)
            {
                return;
            }

            // Cyan while a speed ramp is running, green otherwise.
            Gizmos.color = speedTweenActive ? Color.cyan : Color.green;
            Gizmos.DrawWireSphere(cachedTransform.position, .25f);
        }
    }
}
