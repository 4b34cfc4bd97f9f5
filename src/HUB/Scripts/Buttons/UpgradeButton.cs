/*
 * On click, asks MApi.Upgrades to upgrade the config set by SetUp and plays a success or failure
 * sound. On success it also raises OnUpgradeSuccess with that config. SetUp must run before the
 * first click, since the click reads config.
 */
using System;
using Core.Application;
using Core.Sound;
using FenteRa.Api;
using FenteRa.Upgrades.Api;
using UnityEngine;
using UnityEngine.UI;

namespace HUB.Scripts.Buttons
{
    /// <summary>
    /// Buys the next level of its upgrade, or unlocks it while locked, through MApi.Upgrades.
    /// </summary>
    public class UpgradeButton : MonoBehaviour
    {
        [SerializeField] private Button button;

        private IUpgradeConfig config;

        public event Action<IUpgradeConfig> OnUpgradeSuccess;

        private void Awake()
        {
            button.onClick.AddListener(OnClick);
        }

        public void SetUp(IUpgradeConfig upgradeConfig)
        {
            config = upgradeConfig;
        }

        private void OnClick()
        {
            bool upgraded = MApi.Upgrades.TryUpgrade(config.UpgradeID);
            // The sound plays on every click, whether the upgrade is paid or refused.
            App.Sound.PlaySound(upgraded ? SoundType.UpgradeSuccess : SoundType.UpgradeFailed);
            if (upgraded)
            {
                OnUpgradeSuccess?.Invoke(config);
            }
        }
    }
}
