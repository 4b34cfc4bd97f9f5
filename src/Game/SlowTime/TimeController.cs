/*
 * Drives Time.timeScale during gameplay. While the state is Playing and the player is alive, it
 * tweens to the slow factor when the screen is not pressed and back to 1 when it is pressed, and
 * it re-checks on every input or game state change. Outside Playing, or without a live player, it
 * leaves the current scale as it is. Other code can call TweenTimeScale or TweenTimeScaleTo
 * directly; each call kills the previous tween first, so the latest call wins.
 */
using System;
using DG.Tweening;
using Game.Core;
using Game.Core.Managers;
using Game.Input.Api;
using Game.SlowTime.Config;
using UnityEngine;
using Core;

namespace Game.SlowTime
{
    public class TimeController : MonoBehaviour
    {
        [SerializeField] private SlowTimeConfig config;

        private Tween tween;

        private void Awake()
        {
            GameplayCore.PlayerInput.OnStateChanged += OnStateChanged;
            GameplayCore.GameStateController.OnStateChanged += OnStateChanged;
        }

        /// <summary>
        /// Restores normal speed so a slowed scale does not outlive this object. Unsubscribes only
        /// while GameplayCore still exists, because it may be destroyed first on teardown.
        /// </summary>
        private void OnDestroy()
        {
            if (GameplayCore.Instance != null)
            {
                GameplayCore.PlayerInput.OnStateChanged -= OnStateChanged;
                GameplayCore.GameStateController.OnStateChanged -= OnStateChanged;
            }
            tween?.Kill();
            ResetTimeScale();
        }

        private void OnStateChanged(GameState gameState)
        {
            UpdateTimeScale();
        }

        private void OnStateChanged(TouchState touchState)
        {
            UpdateTimeScale();
        }

        private void UpdateTimeScale()
        {
            // Returning here keeps the current scale, so leaving Playing does not restore 1 by
            // itself.
            if (GameplayCore.GameStateController.State != GameState.Playing
                || GameplayCore.ObjectManager.PlayerAgent == null ||
                GameplayCore.ObjectManager.PlayerAgent.IsAlive == false)
            {
                return;
            }

            TweenTimeScale(GameplayCore.PlayerInput.State == TouchState.Notpressed);
        }

        private void ResetTimeScale()
        {
            SetTimeScale(1f);
        }

        private void SetTimeScale(float scale)
        {
            UnityEngine.Time.timeScale = scale;
        }

        public void TweenTimeScale(bool slowDown, bool instant = false)
        {
            // Kill without completing leaves the scale at its mid-tween value, and that value
            // becomes the start of the next tween.
            tween?.Kill();

            var timeScale = slowDown ? config.slowTimeFactor : 1f;

            // Example: slowDown true with a factor of 0.6 sets the scale to 0.6 at once, with no
            // easing.
            if (instant)
            {
                SetTimeScale(timeScale);
                return;
            }

            tween = DOTween.To(SetTimeScale, UnityEngine.Time.timeScale, timeScale, config
                .transitionDuration
            ).SetEase(Ease.OutQuint);
            tween.timeScale = 1f;
        }

        public void TweenTimeScaleTo(float timescale, float duration, Ease ease, Action onComplete)
        {
            // This changes a global DOTween default for every tween created afterwards, not only
            // this one.
            DOTween.defaultTimeScaleIndependent = true;

            tween?.Kill();

            tween = DOTween.To(SetTimeScale, UnityEngine.Time.timeScale, timescale, duration
            ).SetEase(ease);
            tween.timeScale = 1f;
            // The callback runs only if the tween finishes; a later call that kills this tween
            // skips it.
            tween.onComplete = () => onComplete?.Invoke();
        }
    }
}
