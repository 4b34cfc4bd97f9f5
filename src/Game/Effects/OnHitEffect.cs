/*
 * Shows a hit overlay whenever the player agent is hit: each hit restarts a fade of the material's
 * _Alpha from 1 toward 0, shows the object and hides it again after duration, and death hides it
 * at once. Start subscribes before deactivating the object, and only OnDestroy unsubscribes, so
 * the object still reacts while hidden.
 */
using System.Collections;
using DG.Tweening;
using Game.Core;
using UnityEngine;

namespace Game.Effects
{
    public class OnHitEffect : MonoBehaviour
    {
        private const string ALPHA = "_Alpha";

        [SerializeField]
        private float duration;
        [SerializeField]
        private Material material;

        private float tweenAlpha = 1f;
        private Tweener tween;
        private YieldInstruction wait;

        private void Start()
        {
            GameplayCore.ObjectManager.PlayerAgent.Health.OnHit += OnHitHandler;
            GameplayCore.ObjectManager.PlayerAgent.Health.OnDeath += OnDeathHandler;

            gameObject.SetActive(false);

            wait = new WaitForSeconds(duration);
        }

        private void OnDestroy()
        {
            if (GameplayCore.ObjectManager != null && GameplayCore.ObjectManager.PlayerAgent != null)
            {
                GameplayCore.ObjectManager.PlayerAgent.Health.OnHit -= OnHitHandler;
                GameplayCore.ObjectManager.PlayerAgent.Health.OnDeath -= OnDeathHandler;
            }
            
            material.SetFloat(ALPHA, tweenAlpha);
        }

        private void OnHitHandler()
        {
            TweenAlpha();
            gameObject.SetActive(true);
            // Stops an earlier hide timer so rapid hits keep the overlay up for a full duration
            // after the last hit.
            StopAllCoroutines();
            StartCoroutine(OnHitEffectCoroutine(duration));
        }

        private void TweenAlpha()
        {
            if (tween == null)
            {
                // Built once with auto-kill off so later hits can restart this same tween instead
                // of creating a new one.
                tween = material.DOFloat(0f, ALPHA, duration)
                    .SetEase(Ease.InBack)
                    .SetAutoKill(false);
            }
            else
            {
                // Resetting alpha to 1 first, then Complete and Restart, replays the fade from
                // full opacity even when the previous fade is still running.
                material.SetFloat(ALPHA, tweenAlpha);
                tween.Complete();
                tween.Restart();
            }
        }

        private void OnDeathHandler()
        {
            gameObject.SetActive(false);
        }

        private IEnumerator OnHitEffectCoroutine(float duration)
        {
            yield return wait;
            gameObject.SetActive(false);
        }
    }
}
