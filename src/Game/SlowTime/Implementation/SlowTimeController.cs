/*
 * Eases Time.timeScale down to the configured slow factor while the screen is not pressed during
 * Intro or Playing, and back to 1 otherwise, fading an overlay with it. Only touch changes trigger
 * a new check; game state changes alone do not. Player death and destruction of this object finish
 * any running tween and set the scale back to 1.
 */
using DG.Tweening;
using Game.Agents;
using Game.Agents.Player;
using Game.Core;
using Game.Input.Api;
using Game.SlowTime.Config;
using Shared.WindowSystem.Views;
using UnityEngine;

namespace Game.SlowTime.Implementation
{
    public class SlowTimeController : GameObjectView
    {
        [SerializeField] private SlowTimeConfig config;
        [SerializeField] private CanvasGroup canvasGroup;

        private Tween tween;

        private void Awake()
        {
            GameplayCore.PlayerInput.OnStateChanged += EnableSlowDownBasedOnTouch;
            PlayerAgent.OnPlayerDied += OnPlayerDiedHandler;
        }

        private void OnDestroy()
        {
            // GameplayCore may be destroyed first on teardown, but the static death event is still
            // unsubscribed.
            if (GameplayCore.Instance != null)
            {
                GameplayCore.PlayerInput.OnStateChanged -= EnableSlowDownBasedOnTouch;
            }
            PlayerAgent.OnPlayerDied -= OnPlayerDiedHandler;
            ResetTimeScale();
        }

        private void ResetTimeScale()
        {
            // Kill(true) completes the tween, so its final value is applied before the scale is
            // forced to 1.
            tween?.Kill(true);
            Time.timeScale = 1;
        }

        private void UpdateTimeScale(float scale)
        {
            Time.timeScale = scale;
        }

        private void EnableSlowDownBasedOnTouch(TouchState state)
        {
            // After death, the scale stays at the 1 set by OnPlayerDiedHandler and touches are
            // ignored.
            if (GameplayCore.ObjectManager.PlayerAgent.IsAlive == false)
            {
                return;
            }

            var isSlowDown = IsSlowDown(state);
            canvasGroup.DOFade(isSlowDown ? 1 : 0, config.transitionDuration);
            // Completing the old tween jumps to its target, so the new tween starts from there.
            // For example, releasing halfway through a speed-up starts the slow-down from 1, not
            // from the blended value.
            tween?.Kill(true);

            tween = DOTween.To(UpdateTimeScale, Time.timeScale, isSlowDown ? config.slowTimeFactor : 1f,
                config
                    .transitionDuration
            ).SetEase(Ease.OutQuint);
        }

        private void OnPlayerDiedHandler(PlayerAgent playerAgent)
        {
            ResetTimeScale();
        }

        private static bool IsSlowDown(TouchState state)
        {
            // Example: not pressed during Intro gives true; pressed, or any other game state,
            // gives false and eases back to 1.
            return state.Equals(TouchState.Notpressed) &&
                   (GameplayCore.GameStateController.State == Core.Managers.GameState.Playing ||
                    GameplayCore.GameStateController.State == Core.Managers.GameState.Intro);
        }
    }
}
