namespace HUB.Scripts.Panels.MainMenu
{
    /// <summary>
    /// A main menu page told when the scroll snap selects it.
    /// </summary>
    public interface IScrollSnapElement
    {
        void OnScrollSnapElementSelected();
    }
}
