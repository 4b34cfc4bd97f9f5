using Core.DevPanel.CustomOptions;

namespace Core.DevPanel.Initialization
{
    /// <summary>
    /// Registers the dev panel's custom options.
    /// </summary>
    public static class SRDebuggerInitializer
    {
        public static void Initialize()
        {
            UpgradesDevOptions.Init();
        }
    }
}
