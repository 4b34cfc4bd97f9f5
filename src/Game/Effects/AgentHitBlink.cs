/*
 * Flashes a set of sprite renderers toward a blink colour whenever the agent on the same object is
 * hit, and completes any running blink when the agent dies. Awake sizes one tween slot per
 * renderer, and OnEnable and OnDisable pair the subscriptions to the agent's Health events.
 */
using DG.Tweening;
using Game.Agents;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Effects
{
    [RequireComponent(typeof(Agent))]
    public class AgentHitBlink : MonoBehaviour
    {
        /// <summary>
        /// Looks up the Agent component on first use and caches it; RequireComponent makes sure one
        /// is present.
        /// </summary>
        private Agent Agent
        {
            get
            {
                if (agent != null)
                    return agent;

                return agent = GetComponent<Agent>();
            }
        }

        [SerializeField] private Color blinkColor = Color.yellow;
        [SerializeField] private SpriteRenderer[] renderersToBlink;

        private Agent agent;
        private Tweener[] blinkSeq;

        private void Awake()
        {
            // One tween slot per renderer, indexed in step with renderersToBlink; the slots stay
            // null until the first hit.
            blinkSeq = new Tweener[renderersToBlink.Length];
        }

        private void OnEnable()
        {
            Agent.Health.OnHit += Blink;
            Agent.Health.OnDeath += KillBlink;
        }

        private void Blink()
        {
            // Each running blink is completed and killed before the new ones start, so
            // overlapping hits restart the blink.
            KillBlink();
            for (int i = 0; i < renderersToBlink.Length; i++)
            {
                // Ease.Flash with overshoot 2 gives two flashes in 0.05 s and ends on the starting
                // colour.
                blinkSeq[i] = renderersToBlink[i].DOColor(blinkColor, 0.05f).SetEase(Ease.Flash, 2f, 0f);
            }
        }

        private void KillBlink()
        {
            for (int i = 0; i < blinkSeq.Length; i++)
            {
                var seq = blinkSeq[i];

                if (seq == null)
                    continue;
                // Kill(true) completes the tween before killing it, so the renderer lands on the
                // tween's end state instead of stopping mid-flash.
                seq.Kill(true);
            }
        }

        private void OnDisable()
        {
            Agent.Health.OnHit -= Blink;
            Agent.Health.OnDeath -= KillBlink;
        }
    }
}
