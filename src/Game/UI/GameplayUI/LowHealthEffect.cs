/*
 * Pulses a UI element while the player's health is at or below a quarter, using one looping
 * DOTween sequence that Awake builds paused. Update checks health each frame and starts or halts
 * the sequence, and the sequence is killed when the object is destroyed.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Game.Core;
using UnityEngine;
using UnityEngine.UI;
using Sequence = DG.Tweening.Sequence;

namespace Game.UI.GameplayUI
{
    public class LowHealthEffect : MonoBehaviour
    {
        [SerializeField]
        private List<Graphic> targetGraphics;
        [SerializeField]
        private Color targetColor;

        private Sequence sequence;

        /// <summary>
        /// Reads 0 when there is no object manager or player agent, so the pulse also runs then.
        /// </summary>
        private static float PlayerHealthPercentage
        {
            get
            {
                if (GameplayCore.ObjectManager == null || GameplayCore.ObjectManager.PlayerAgent == null)
                {
                    return 0f;
                }
                return GameplayCore.ObjectManager.PlayerAgent.Health.HealthPercentage;
            }
        }
        
        private void Awake()
        {
            SetupSequence();
        }

        private void SetupSequence()
        {
            sequence = DOTween.Sequence();
            sequence.Append(transform.DOPunchScale(Vector3.one * 0.15f, 1f, 2));
            for (var i = 0; i < targetGraphics.Count; i++)
            {
                // Each color tween is joined rather than appended, so all graphics flash together
                // with the scale punch in the same one-second loop.
                sequence.Join(targetGraphics[i].DOColor(targetColor, 1f).SetEase(Ease.Flash, 2f, 0f));
            }
            // A loop count of -1 repeats without end; the sequence stays paused until Play.
            sequence.SetLoops(-1).Pause();
        }

        private void OnDestroy()
        {
            sequence.Kill();
        }

        private void Update()
        {
            if (PlayerHealthPercentage <= 0.25f)
            {
                Play();
            }
            else
            {
                Stop();
            }
        }

        private void Play()
        {
            if (!sequence.IsPlaying())
            {
                sequence.Play();
            }
        }

        private void Stop()
        {
            if (sequence.IsPlaying())
            {
                // Restart rewinds to the first frame before the pause, so scale and colors go back
                // to their starting values instead of freezing mid-flash.
                sequence.Restart();
                sequence.Pause();
            }
        }
    }
}
