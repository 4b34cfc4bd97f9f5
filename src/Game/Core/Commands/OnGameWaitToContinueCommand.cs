/*
 * Pauses play before offering a continue. Input is switched off and time slows to 0.2 over 0.2
 * seconds, then eases back to 1 over 2 seconds with a short camera shake.
 */
using Game.Input.Api;
using SELNOMEX.Utils;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Game.Core;
using Game.Utils.Commands;

namespace Game.Core.Commands
{
    public struct OnGameWaitToContinueCommand : ICommand
    {
        private WaitForSecondsRealtime wait;

        public void Execute ()
        {
            GameplayCore.PlayerInput.IsEnabled = false;
            CoroutineManager.StartCoroutine (ShowContinuePanel ());
        }

        private IEnumerator ShowContinuePanel ()
        {
            GameplayCore.TimeController.TweenTimeScaleTo (0.2f, 0.2f, DG.Tweening.Ease.InExpo, () => {
                GameplayCore.TimeController.TweenTimeScaleTo (1f, 2f, DG.Tweening.Ease.InOutExpo, null);
                GameplayCore.CameraShake.Shake (0.5f, 0.05f);
            });

            // This is a realtime wait, so the slowed time scale does not stretch it; 2.2 seconds
            // covers the 0.2 + 2 seconds of tweens.
            yield return new WaitForSecondsRealtime (2.2f);

            GameplayCore.TimeController.TweenTimeScale (false, true);
            GameplayCore.GameUIPanelManager.Open ("Continue", false);
        }
    }
}
