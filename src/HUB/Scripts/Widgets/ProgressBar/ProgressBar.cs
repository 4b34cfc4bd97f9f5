namespace HUB.Scripts.Widgets.ProgressBar
{
    /// <summary>
    /// The common progress bar, filled directly to the value it is given.
    /// </summary>
    public class ProgressBar : Game.UI.Common.ProgressBar
    {
        public void SetProgress(float progress)
        {
            ValuedImage.fillAmount = progress;
        }
    }
}
