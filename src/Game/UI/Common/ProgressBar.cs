/*
 * Shows a value as an Image fill, polling a getter each frame and tweening the fill and gradient
 * color whenever the value changes.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Common
{
    public class ProgressBar : MonoBehaviour
    {
        [SerializeField]
        protected Image ValuedImage;
        [SerializeField]
        private Gradient colorGradient;

        private float targetFillValue;

        /// <summary>
        /// While the getter is null, the bar does not update.
        /// </summary>
        public Func<float> ValueGetter { private get; set; }

        private void Update()
        {
            if (ValueGetter != null)
            {
                Refresh(ValueGetter());
            }
        }

        private void Refresh(float fillValue)
        {
            // Unchanged values return early, so tweens start only on a change, not every frame.
            // The target starts at 0, so an initial value of 0 starts no tween.
            if (Mathf.Approximately(targetFillValue, fillValue))
            {
                return;
            }

            targetFillValue = fillValue;

            const float colorTime = 0.25f;
            // The same value picks the gradient color and sets the fill, both on a 0 to 1 scale.
            ValuedImage.DOColor(colorGradient.Evaluate(fillValue), colorTime);

            const float fillTime = 0.45f;
            ValuedImage.DOFillAmount(fillValue, fillTime);
        }
    }
}
