/*
 * Fills the view for a tier that is not yet unlocked. If the tier's current level item can be
 * upgraded, the view shows a buy button with the price and reports a successful buy to the caller.
 * Otherwise it hides the button and shows a label with the required player level, or an empty
 * label.
 */
using Game.Items.Api;
using FenteRa.Api;
using FenteRa.Upgrades.Api;
using HUB.Scripts.Buttons;
using HUB.Scripts.Widgets.SpriteTexts;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace HUB.Scripts.Panels
{
    using Core;
    using Core.Application;
    using Game.Items.Upgrades;

    public class LockedTierView : MonoBehaviour
    {
        [SerializeField] private UpgradeButton buyTierButton;
        [SerializeField] private CurrencyTextWithSprite priceLabel;
        [SerializeField] private TextMeshProUGUI lockedItemInfoLabel;
        
        /// <summary>
        /// Kept so the next Set can unsubscribe the same delegate it added.
        /// </summary>
        private System.Action<IUpgradeConfig> onBought;

        public void Set(TierUpgradeConfig tierItem, UnityAction onBoughtCallback = null)
        {
            var levelTierItem = tierItem.CurrentLevelItem;
            bool canBoughtTier = levelTierItem.CanUpgrade();
            
            buyTierButton.gameObject.SetActive(canBoughtTier);
            lockedItemInfoLabel.gameObject.SetActive(!canBoughtTier);

            if (canBoughtTier)
            {
                buyTierButton.SetUp(tierItem);
                // A successful buy is reported through onBoughtCallback, which may be null; the
                // handler of an earlier Set is replaced, not kept.
                buyTierButton.OnUpgradeSuccess -= onBought;
                onBought = config =>
                {
                    onBoughtCallback?.Invoke();
                };
                buyTierButton.OnUpgradeSuccess += onBought;
                
                // The price's currency id is mapped to a currency type so the label shows the
                // matching sprite.
                priceLabel.SetCurrencySpriteType(App.Economy.GetCurrencyTypeById(tierItem.GetUpgradePrice().id));
                priceLabel.SetTextValue(new object[] { tierItem.GetUpgradePrice().amount });

                return;
            }

            // For example, levelToUpgrade 10 at player level 7 gives "Reach Level 10 to Unlock"
            // with the number in yellow. At level 10 or above the label is left empty.
            if (levelTierItem.levelToUpgrade > MApi.Leveling.GetCurrentLevel())
            {
                lockedItemInfoLabel.text =
                    $"Reach Level <color=yellow> {levelTierItem.levelToUpgrade} </color> to Unlock";
                return;
            }
            
            lockedItemInfoLabel.text = "";
            
        }
    }
}
