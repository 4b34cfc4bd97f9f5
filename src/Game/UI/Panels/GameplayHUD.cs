/*
 * Feeds the health bar the player's health fraction while the HUD is active.
 */
using Game.Core;
using Game.UI.Common;
using Shared.WindowSystem;
using UnityEngine;

namespace Game.UI.Panels
{
    public class GameplayHUD : PanelBase
    {
        [SerializeField]
        private ProgressBar healthBar;

        protected override void OnActivate()
        {
            // The bar receives a getter rather than a value and loses it on deactivation; with no
            // player agent the getter returns 0.
            healthBar.ValueGetter = GetPlayerHealth;
        }

        protected override void OnDeactivate()
        {
            healthBar.ValueGetter = null;
        }

        private float GetPlayerHealth()
        {
            if (GameplayCore.ObjectManager.PlayerAgent != null)
            {
                return GameplayCore.ObjectManager.PlayerAgent.Health.HealthPercentage;
            }
            return 0f;
        }
    }
}
