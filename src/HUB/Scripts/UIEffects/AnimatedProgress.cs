/*
 * Drives a fill image and a canvas group with DOTween over one shared duration. Set with one value
 * jumps the fill. The three-argument Set snaps the fill to from, then tweens it to to. Fade tweens
 * the alpha.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace HUB.Scripts.UIEffects
{
    public class AnimatedProgress : MonoBehaviour
    {
        [SerializeField] private Image fill;
        [SerializeField] private CanvasGroup canvasGroup;
        [SerializeField] private float duration = 1f;

        public void Set(float value)
        {
            fill.fillAmount = value;
        }

        public void Set(float from, float to, Action onDone)
        {
            fill.fillAmount = from;
            fill.DOFillAmount(to, duration).OnComplete(() => onDone());
        }

        public void Fade(bool visible)
        {
            canvasGroup.DOFade(visible ? 1 : 0, duration);
        }
    }
}
