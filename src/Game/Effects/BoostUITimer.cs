/*
 * Shows a fill-bar countdown for one boost type. It hides itself in Awake but stays subscribed to
 * BoostManager until destroyed. When a matching boost starts it shows itself and drains
 * timerProgress from full to empty over the boost's duration, then hides again.
 */
using System.Collections;
using Game.Boosts;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Effects
{
    public class BoostUITimer : MonoBehaviour
    {
        [SerializeField] private BoostType boostType;
        [SerializeField] private Image timerProgress;

        private float timer;
        private float duration;

        private void Awake()
        {
            BoostManager.OnBoostActivated += OnBoostActivatedHandler;
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            BoostManager.OnBoostActivated -= OnBoostActivatedHandler;
        }

        private void OnBoostActivatedHandler(BoostType type, BoostItem boostItem)
        {
            if (boostType == type)
            {
                timer = boostItem.Duration;
                duration = boostItem.Duration;

                // A repeat activation while the bar is already visible only resets timer and
                // duration, so the running coroutine carries on with the fresh countdown and no
                // second coroutine is started.
                if (!gameObject.activeInHierarchy)
                {
                    gameObject.SetActive(true);
                    StartCoroutine(Show());
                }
            }
        }

        private IEnumerator Show()
        {
            while (timer > 0)
            {
                timer -= Time.deltaTime;
                timerProgress.fillAmount = timer / duration;
                yield return new WaitForEndOfFrame();
            }

            gameObject.SetActive(false);
        }
    }
}
