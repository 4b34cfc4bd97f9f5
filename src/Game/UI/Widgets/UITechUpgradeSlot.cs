/*
 * Draws one boost upgrade from an assigned config: its header, icon, level counter and
 * upgrade-button label. Start hands the config to the button and draws once. While the slot is
 * enabled, it listens to the button's success event and redraws only when the upgraded config is
 * its own. OnEnable runs before Start, so the subscription is already in place at the first draw.
 * Without a config, Start does nothing.
 */
using FenteRa.Upgrades.Api;
using Game.Boosts;
using HUB.Scripts.Buttons;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Widgets
{
    public class UITechUpgradeSlot : MonoBehaviour
    {
        [SerializeField] private Image icon;
        [SerializeField] private UpgradeButton btnUpgrade;
        [SerializeField] private TMPro.TextMeshProUGUI txtUpgradeLevel;
        [SerializeField] private TMPro.TextMeshProUGUI txtUpgradeButton;
        [SerializeField] private TMPro.TextMeshProUGUI txtHeaderLabel;

        [SerializeField] private BoostUpgradeConfig config;

        private void OnEnable()
        {
            btnUpgrade.OnUpgradeSuccess += OnItemUpgraded;
        }

        private void OnDisable()
        {
            btnUpgrade.OnUpgradeSuccess -= OnItemUpgraded;
        }

        private void OnItemUpgraded(IUpgradeConfig upgradeConfig)
        {
            // A reference comparison, so only a success for this exact config asset triggers a
            // redraw.
            if (upgradeConfig != config) return;
            
            Refresh();
        }

        private void Start()
        {
            if (config == null)
                return;

            btnUpgrade.SetUp(config);

            Refresh();
        }

        private void Refresh()
        {
            SetupHeader();
            SetupIcon();
            SetupUpgradeText();
            SetupUpgradeButton();
        }

        private void SetupHeader()
        {
            txtHeaderLabel.text = config.UpgradeID;
        }

        private void SetupIcon()
        {
            icon.sprite = config.Icon;
        }

        private void SetupUpgradeText()
        {
            // Shows levels counting from one. For example, CurrentLevel 0 and MaxLevel 4 display
            // as "1/5".
            txtUpgradeLevel.text = $"{config.CurrentLevel + 1}/{config.MaxLevel + 1}";
        }

        private void SetupUpgradeButton()
        {
            // At max level the label becomes "MAX", and the price is never read.
            if (config.IsOnMaxLevel)
            {
                txtUpgradeButton.text = $"MAX";
                return;
            }

            // "<sprite=0>" is a TextMeshPro inline sprite tag placed before the price amount,
            // which is formatted by BigNumbersHelper.
            txtUpgradeButton.text = $"<sprite=0> " +
                BigNumbersHelper.GetConvertedNumber(config.GetUpgradePrice().amount);
        }

    }
}
