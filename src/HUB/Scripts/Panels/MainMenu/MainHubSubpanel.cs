/*
 * Home page of the main scroll: it shows the selected tier's icon and starts a game. The icon is
 * refreshed on enable and when the scroll selects this page. The play button spends energy to load
 * gameplay, or opens the energy panel if it can't.
 */
namespace HUB.Scripts.Panels.MainMenu
{
    using Core;
    using Core.Application;
    using Core.SceneManagement;
    using Shared.WindowSystem;
    using UnityEngine;
    using UnityEngine.UI;

    public class MainHubSubpanel : MonoBehaviour, IScrollSnapElement
    {

        [SerializeField] private UITierSlot tierSlot;
        [SerializeField] private Button playButton;
        [SerializeField] private PanelManager panelManager;

        public void OnSelectionChanged(int index)
        {
            // This code treats page index and sibling index as the same, so this page refreshes
            // only when it is the one selected.
            if (index == transform.GetSiblingIndex())
            { 
                 Refresh();
            }
        }

        protected void Awake()
        {
            playButton.onClick.AddListener(HandlePlayButton);
        }

        protected void OnDestroy()
        {
            playButton.onClick.RemoveAllListeners();
        }

        private void OnEnable()
        {
            Refresh();
        }

        void Refresh()
        {
            var cfgItem = App.TierUpgrade.CurrentLevelItem;
            var iconPreset = cfgItem.iconPreset;
            
            tierSlot.Set(iconPreset.icon);
            tierSlot.SetPositioning(iconPreset);
        }

        private void HandlePlayButton()
        {
            // Logged before the energy check, so the event is sent even when the game does not
            // start.
            Analytics.PlayGame(App.Energy.TimeToPlay);
            
            if(App.Energy.ConsumeEnergy())
                ScenesLoader.LoadGameplay();
            else
                panelManager.Open("Energy", true);
        }

        public void OnScrollSnapElementSelected()
        {
            Analytics.MainHubShow();
        }
    }
}
