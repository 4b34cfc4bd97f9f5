namespace Host
{
    // One builder per scene name: the objects, components and inspector wiring each scene holds.
    public static class Scenes
    {
        public static void RegisterAll()
        {
            GameplayScene.Register();
            BootScenes.Register();
            HubScene.Register();
        }
    }
}
