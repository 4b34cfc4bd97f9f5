/*
 * Overlay that is visible only while the game state is Playing and the screen is not pressed. It
 * is re-evaluated on each input change and each game state change, and both sources lead to the
 * same Fade check.
 */
using DG.Tweening;
using Game.Core;
using Game.Core.Managers;
using Game.Input.Api;
using Game.SlowTime.Config;
using Shared.WindowSystem.Views;
using UnityEngine;

namespace Game.SlowTime.Implementation
{
    public class HoldFingerWindow : GameObjectView
    {
        [SerializeField] private SlowTimeConfig config;
        [SerializeField] private CanvasGroup canvasGroup;

        private void Awake()
        {
            GameplayCore.PlayerInput.OnStateChanged += OnStateChanged;
            GameplayCore.GameStateController.OnStateChanged += OnStateChanged;
        }

        private void OnDestroy()
        {
            // GameplayCore may already be destroyed during teardown, so unsubscribing is skipped
            // in that case.
            if (GameplayCore.Instance != null)
            {
                GameplayCore.PlayerInput.OnStateChanged -= OnStateChanged;
                GameplayCore.GameStateController.OnStateChanged -= OnStateChanged;
            }
        }

        private void OnStateChanged(GameState gameState)
        {
            // Entering Continue snaps the alpha straight to its target; every other game state
            // change fades it.
            var isContinue = gameState == GameState.Continue;
            Fade(isContinue);
        }

        private void OnStateChanged(TouchState touchState)
        {
            Fade();
        }

        private void Fade(bool instant = false)
        {
            var fadeIn = GameplayCore.PlayerInput.State == TouchState.Notpressed &&
                         GameplayCore.GameStateController.State == GameState.Playing;
            // Killing the running tween first stops an earlier fade from overriding this one.
            canvasGroup.DOKill();

            if (instant)
            {
                canvasGroup.alpha = fadeIn ? 1 : 0;
                return;
            }

            // The duration comes from the shared SlowTimeConfig, so this fade matches the length
            // of the time scale transition.
            canvasGroup.DOFade(fadeIn ? 1 : 0, config.transitionDuration).timeScale = 1f;
        }
    }
}
