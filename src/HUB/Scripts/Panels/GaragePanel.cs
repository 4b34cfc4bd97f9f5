/*
 * Garage page of the main scroll. It keeps the tier the scroll snap shows in tierUpgrade and
 * displays either that tier's upgrade widgets or its locked view. OnEnable starts the scroll on
 * App.TierUpgrade, and each page change swaps in the tier at that index from garageObjects.
 * Deactivation resyncs to the page left on screen. Page changes, selection of this page and
 * unlocked tiers send analytics events.
 */
using Core;
using Core.Application;
using DG.Tweening;
using Game.Items.Api;
using Game.Items.Upgrades;
using FenteRa.Api;
using FenteRa.Upgrades.Api;
using HUB.Scripts.Panels.MainMenu;
using Shared.WindowSystem;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI.Extensions;

namespace HUB.Scripts.Panels
{
    using Garage;

    public class GaragePanel : PanelBase, IScrollSnapElement
    {
        [SerializeField] private HorizontalScrollSnap scrollSnap;
        
        [SerializeField] private GarageObjects garageObjects;
        [SerializeField] private GarageUpgradesView upgradesView;
        [SerializeField] private LockedTierView lockedTierView;

        [SerializeField] private TextMeshProUGUI textTierName;
        /// <summary>
        /// TextMeshPro rich text: the name, then the subname on the next line at 65% of the font
        /// size.
        /// </summary>
        private readonly string tierNameFormat = "{0} \n<size=65%>{1}</size>";
        
        private TierUpgradeConfig tierUpgrade;
        
        private void OnEnable()
        {
            tierUpgrade = App.TierUpgrade;
            var tierIndex = garageObjects.IndexOf(tierUpgrade.UpgradeID);

            scrollSnap.StartingScreen = tierIndex; 

            RefreshUpgradeWidgets();
            Core.Application.App.Sound.PlayGarageMusic();
        }

        public void OnScrollSnapElementSelected()
        {
            Analytics.GunsShow();
            LogGunOpenedEvent();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // Reads the page on screen again, which also plays the swipe sound and logs the opened
            // event.
            OnPageChanged(scrollSnap._currentPage);
        }

        private void RefreshUpgradeWidgets()
        {
            if (tierUpgrade.IsUnlocked)
            {
                lockedTierView.gameObject.SetActive(false);
                upgradesView.gameObject.SetActive(true);
                
                upgradesView.Set(tierUpgrade.CurrentLevelItem);
                // Only an unlocked tier becomes the profile's selected tier, so viewing a locked
                // one keeps the earlier selection.
                App.PlayerProfile.SelectedTierID = tierUpgrade.UpgradeID;
            }
            else
            {
                upgradesView.gameObject.SetActive(false);
                lockedTierView.gameObject.SetActive(true);

                // Passing this method as the buy callback redraws the panel after a purchase, so a
                // tier that is now unlocked switches to its upgrade widgets.
                lockedTierView.Set(tierUpgrade, RefreshUpgradeWidgets);
            }

            textTierName.text = string.Format(tierNameFormat, tierUpgrade.tierName, tierUpgrade.tierSubname);
        }

        public void OnPageChanged(int index)
        {
            tierUpgrade = garageObjects.GetAtIndex(index);
            App.Sound.PlaySound(Core.Sound.SoundType.Swipe);
            LogGunOpenedEvent();
            
            if (tierUpgrade.IsUnlocked)
            {
               Analytics.GunSelected(tierUpgrade);
            }

            RefreshUpgradeWidgets();
        }

        private void LogGunOpenedEvent()
        {
            Analytics.GunOpened(App.Tiers.GetTierIndex(tierUpgrade));
        }
    }
}
