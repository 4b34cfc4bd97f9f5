namespace Shared.WindowSystem.Popups
{
    /// <summary>
    /// Covers the UI while it is active; only code closes it.
    /// </summary>
    public class BlockingPopup : UIElement
    {
    }
}
