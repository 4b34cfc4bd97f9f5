/*
 * A GameObjectView that plays DOTween animations. Show activates the object and restarts every
 * animation, and Hide plays them backwards. Each side waits for the longest duration plus delay
 * before raising its event, and Hide deactivates the GameObject only after that wait.
 */
using DG.Tweening;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Shared.WindowSystem.Views
{
    public class DoTweenAnimatedView : GameObjectView
    {
        [SerializeField] private DOTweenAnimation[] doTweenAnimations = default;

        public override void Show()
        {
            base.Show();
            StartCoroutine(ShowCoroutine());
        }

        public override void Hide() => StartCoroutine(HideCoroutine());

        private IEnumerator ShowCoroutine()
        {
            // Example: animations of 0.3s plus a 0.1s delay and 0.5s with no delay give a 0.5s
            // wait; Max throws on an empty array.
            var waitTime = doTweenAnimations.Max(p=> p.duration + p.delay);
            foreach (var doTweenAnimation in doTweenAnimations) doTweenAnimation.DORestart();
            yield return new WaitForSeconds(waitTime);
            OnShown?.Invoke();
        }

        private IEnumerator HideCoroutine()
        {
            var waitTime = doTweenAnimations.Max(p=> p.duration + p.delay);
            foreach (var doTweenAnimation in doTweenAnimations)
            {
                // Completing first moves each tween to its end state, so the backward play always
                // starts from fully shown.
                doTweenAnimation.DOComplete();
                doTweenAnimation.DOPlayBackwards();
            }

            yield return new WaitForSeconds(waitTime);
            OnHidden?.Invoke();
            base.Hide();
        }

        void Awake()
        {
            // Only a null array triggers the search of children; an empty serialized array stays
            // empty.
            if (doTweenAnimations == null)
            {
                doTweenAnimations = GetComponentsInChildren<DOTweenAnimation>();
            }
        }
    }

}
