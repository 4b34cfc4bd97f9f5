/*
 * Tracks hit points between zero and the maximum given to Setup, scales incoming damage by an
 * armor multiplier, and raises OnHit before each accepted hit and OnDeath when a hit empties it.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Game.Agents.Health
{
    public class Health
    {
        public event UnityAction OnDeath;
        public event UnityAction OnHit;

        private float maxHealth;
        private float currentHealth;

        public float CurrentHealth
        {
            get => currentHealth;
            // Every write is clamped to [0, maxHealth], so Add cannot overheal and overkill stops
            // at zero.
            private set => currentHealth = Mathf.Clamp(value, 0, maxHealth);
        }

        public string LastDamageProviderId { get; private set; }

        private float armorMultiplier;
        public float ArmorMultiplier
        {
            get => armorMultiplier;
        }

        public float HealthPercentage => CurrentHealth / maxHealth;

        public bool IsAlive => CurrentHealth > 0;

        public void Setup(float maxHealth, float armorMultiplier = 1f)
        {
            this.maxHealth = maxHealth;
            this.armorMultiplier = armorMultiplier;

            CurrentHealth = this.maxHealth;
        }

        public float Add(float health)
        {
            if (IsAlive && health >= 0)
                CurrentHealth += health;

            return CurrentHealth;
        }

        public float Hit(float damage, string damageProviderId = "")
        {
            if (IsAlive && damage >= 0)
            {
                // Raised before damage is applied, so handlers still see the health from before
                // the hit.
                OnHit?.Invoke();

                CurrentHealth -= ArmorMultiplier * damage;

                LastDamageProviderId = damageProviderId;

                // Reached only by a hit that started while alive, so OnDeath fires once per Setup.
                // Example: max 100, armor 0.5 and a hit of 40 leave 80.
                if (!IsAlive)
                    Die();
            }

            return CurrentHealth;
        }

        private void Die()
        {
            OnDeath?.Invoke();
        }

        public void Kill(string damageProviderId = "")
        {
            // With a positive armor multiplier the product is huge or infinite, and the clamp puts
            // health at exactly zero.
            Hit(float.MaxValue, damageProviderId);
        }
    }
}
