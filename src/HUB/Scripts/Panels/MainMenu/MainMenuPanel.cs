/*
 * Main menu scroll and its sub pages. On each page change it moves the background highlight under
 * the matching menu item, plays a swipe sound and tells the page it was selected, if the page
 * implements IScrollSnapElement. ScrollTo jumps to a page by SubPanelType. On Android or in the
 * editor, Escape opens the exit panel.
 */
using Core;
using Core.Application;
using DG.Tweening;
using Shared.WindowSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;

namespace HUB.Scripts.Panels.MainMenu
{
    public class MainMenuPanel : PanelBase
    {
        [SerializeField] private HorizontalScrollSnap scrollSnap;
        [SerializeField] private Transform menuParent;
        [SerializeField] private Transform menuBgEffect;
        [SerializeField] private PanelManager panelManager;
        [SerializeField] private string exitPanelID;
        
        private Transform activeMenuItem;

        /// <summary>
        /// Values are cast straight to page indexes, so Shop scrolls to page 3.
        /// </summary>
        public enum SubPanelType
        {
            Companions = -5,
            Tech = 0,
            Home = 1,
            Armory = 2,
            Shop = 3
        }

        private void OnEnable()
        {
            // Added in OnEnable and removed in OnDisable so a re-enabled panel holds one listener.
            scrollSnap.OnSelectionPageChangedEvent.AddListener(OnPageChanged);
            
            Core.Application.App.Sound.PlayMenuMusic();
        }

        private void OnDisable()
        {
            scrollSnap.OnSelectionPageChangedEvent.RemoveListener(OnPageChanged);
        }

        public void ScrollTo(SubPanelType type)
        {
            scrollSnap.GoToScreen((int)type);
        }

        public void OnPageChanged(int index)
        {
            // menuParent's children are in page order, so the same index picks the menu item for
            // this page.
            activeMenuItem = menuParent.GetChild(index);
            
            scrollSnap.CurrentPageObject()
                .GetComponent<IScrollSnapElement>()
                ?.OnScrollSnapElementSelected();

            menuBgEffect.DOMoveX(activeMenuItem.position.x, 0.3f);
            App.Sound.PlaySound(Core.Sound.SoundType.Swipe);

        }

        private void Update()
        {
            if (Application.isEditor || Application.platform == RuntimePlatform.Android)
            {
                // The IsActive check keeps Escape from opening the exit panel again while it is
                // already open.
                if (Input.GetKeyDown(KeyCode.Escape) && !panelManager.IsActive(exitPanelID))
                {
                    panelManager.Open(exitPanelID, true);
                }
            }
        }
    }
}
