/*
 * Shows one tier level's three upgrades by passing each item of a TierItem to its widget: armor to
 * the health widget, damage to the gun widget and side damage to the side gun widget.
 */
using Game.Items.Api;
using HUB.Scripts.Widgets.Upgrades;
using UnityEngine;

namespace HUB.Scripts.Panels
{
    public class GarageUpgradesView : MonoBehaviour
    {
        [Header("Upgrade Widgets")] [SerializeField]
        private UpgradeWidget healthUpgradeWidget;

        [SerializeField] private UpgradeWidget gunUpgradeWidget;
        [SerializeField] private UpgradeWidget sidegunUpgradeWidget;

        public void Set(TierItem tierItem)
        {
            healthUpgradeWidget.SetUpgradeTemplate(tierItem.armorItem);
            gunUpgradeWidget.SetUpgradeTemplate(tierItem.damageItem);
            sidegunUpgradeWidget.SetUpgradeTemplate(tierItem.sideDamageItem);
        }
    }
}
