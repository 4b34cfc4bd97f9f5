using UnityEngine;

namespace Host
{
    // The game UI's panels under the PanelManager on the canvas (GameHUD, Continue, SummaryScreen): issue 7 fills this.
    public static class GameUi
    {
        public static void BuildGameUi(Transform canvas)
        {
            GameUiPanels.Build(canvas);
        }
    }
}
