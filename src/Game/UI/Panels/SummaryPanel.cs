/*
 * Shows summary subpanels one at a time when the panel opens, then fires a summary-concluded
 * command after the last. Activation logs analytics and plays summary music, and deactivation logs
 * the score data. Each NextPanel call hides the previous subpanel and shows the next one that can
 * be shown.
 */
using Game.Core;
using Game.Core.Commands;
using Game.Utils.Commands;
using Shared.WindowSystem;
using System.Collections.Generic;
using UnityEngine;
using Core;
using Core.Application;

namespace Game.UI.Panels
{
    public class SummaryPanel : PanelBase
    {
        [Header("SubPanels")]
        [SerializeField]
        private List<SummarySubpanel> subPanels;

        /// <summary>
        /// Index of the next subpanel to show.
        /// </summary>
        private int panelIndex = 0;

        protected override void OnActivate()
        {
            base.OnActivate();
            Analytics.OnSummaryWindowShown();
            App.Sound.PlaySummaryMusic();
            NextPanel();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            Analytics.OnSummaryClose(AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager));
        }

        public void NextPanel()
        {
            // Once the index is past the last subpanel, the concluded command fires instead.
            if (panelIndex >= subPanels.Count)
            {
                FireSummaryConcluced();
                return;
            }

            // Deactivation of lastPanel
            if (panelIndex > 0)
            {
                subPanels[panelIndex - 1].gameObject.SetActive(false);
            }

            // activate nextPanel
            var nextPanel = subPanels[panelIndex];
            // A subpanel that cannot be shown is set inactive rather than skipped silently.
            var activeState = nextPanel.CanBeShown();
            nextPanel.gameObject.SetActive(activeState);

            panelIndex++;

            // Skipped subpanels are notified and the next one is tried at once. Example: in A, B,
            // C with B not showable, the call after A hides A, skips B and shows C. If every
            // remaining subpanel skips, the command fires.
            if (!activeState)
            {
                nextPanel.OnPanelSkipped();
                NextPanel();
                return;
            }
        }

        private void FireSummaryConcluced()
        {
            CommandManager.Fire<OnGameSummaryConcludedCommand>();
        }
    }
}
