/*
 * Static entry point that hands out one facade per game area, all built from the Zenject container
 * passed to Init. Each property creates its facade on first read and reuses it afterwards. Init
 * must run before any property is first read, because each facade resolves its services from the
 * container in its constructor.
 */
using FenteRa.Configs.Api;
using FenteRa.Currencies.Api;
using FenteRa.Gameplay.Api;
using FenteRa.Leveling.Api;
using FenteRa.Upgrades.Api;
using Zenject;

namespace FenteRa.Api
{
    public static class MApi
    {
        /// <summary>
        /// A later Init call replaces this reference, but facades that already exist keep the
        /// services they resolved from the earlier container.
        /// </summary>
        private static DiContainer container;
        
        private static MEconomy _economy;
        public static MEconomy Economy => _economy ??= new MEconomy(container);
        
        private static MUpgrades _upgrades;
        public static MUpgrades Upgrades => _upgrades ??= new MUpgrades(container);
        
        private static MLeveling _leveling;
        public static MLeveling Leveling => _leveling ??= new MLeveling(container);
        
        private static MGameplay _gameplay;
        public static MGameplay Gameplay => _gameplay ??= new MGameplay(container);
        
        private static MUtils _utils;
        public static MUtils Utils => _utils ??= new MUtils(container);

        public static void Init(DiContainer diContainer)
        {
            container = diContainer;
        }

        public static void Save()
        {
            // Flushes economy, then leveling, then upgrades; reading each property here also
            // creates any facade not yet built.
            Economy.Save();
            Leveling.Save();
            Upgrades.Save();
        }
    }
}
