/*
 * Popup action that closes the popup and, when a MainMenuPanel is found in the scene, scrolls it
 * to the shop page.
 */
using HUB.Scripts.Panels.MainMenu;
using Shared.WindowSystem;
using UnityEngine;

namespace HUB.Scripts.Popups
{
    public class NotEnoughCurrencyPopup : UIElement
    {
        public void GoToShop()
        {
            Deactivate();

            var mainmenuPanel = Object.FindObjectOfType<MainMenuPanel>();

            if (mainmenuPanel == null)
                return;

            mainmenuPanel.ScrollTo(MainMenuPanel.SubPanelType.Shop);
        }
    }
}
