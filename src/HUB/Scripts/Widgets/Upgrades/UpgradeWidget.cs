using Core.Application;
using FenteRa.Upgrades.Api;
using Game.UI.Widgets;
using HUB.Scripts.Buttons;
using HUB.Scripts.Widgets.SpriteTexts;
using TMPro;
using UnityEngine;

namespace HUB.Scripts.Widgets.Upgrades
{
    /// <summary>
    /// One garage upgrade: its level, the price of the next one and the button that buys it.
    /// </summary>
    public class UpgradeWidget : MonoBehaviour
    {
        [SerializeField] private UpgradeButton upgradeButton;
        [SerializeField] private TextMeshProUGUI levelLabel;
        [SerializeField] private CurrencyTextWithSprite priceLabel;

        private UpgradeConfig config;

        private void Awake()
        {
            upgradeButton.OnUpgradeSuccess += upgradedConfig => Refresh();
        }

        public void SetUpgradeTemplate(UpgradeConfig upgradeConfig)
        {
            config = upgradeConfig;
            upgradeButton.SetUp(config);
            Refresh();
        }

        /// <summary>
        /// Levels are shown one-based, e.g. level 0 of max 4 shows 1/5.
        /// </summary>
        private void Refresh()
        {
            levelLabel.text = $"{config.CurrentLevel + 1}/{config.MaxLevel + 1}";
            if (config.IsUnlocked && config.IsOnMaxLevel)
            {
                // MAX alone, without the currency sprite.
                priceLabel.GetComponent<TextMeshProUGUI>().text = "MAX";
                return;
            }

            var price = config.GetUpgradePrice();
            priceLabel.SetCurrencySpriteType(App.Economy.GetCurrencyTypeById(price.id));
            priceLabel.SetTextValue(BigNumbersHelper.GetConvertedNumber(price.amount));
        }
    }
}
