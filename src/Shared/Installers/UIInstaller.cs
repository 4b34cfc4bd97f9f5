/*
 * Zenject installer that binds the existing PopUpsManager singleton instance and routes each
 * ItemUnaffordableSignal to its ShowCantAffordItemPopup method.
 */
using Game.Utils;
using FenteRa.Upgrades.Signals;
using Shared.WindowSystem.Popups;
using UnityEngine;
using Zenject;

namespace Shared.Installers
{
    public class UIInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Bind();
            Debug.Log("UI Installed");
        }
        
        private void Bind()
        {
            PopUpsManager popUpsManager = Singleton<PopUpsManager>.Instance;
            Container
                .Bind<PopUpsManager>()
                .FromInstance(popUpsManager);
            // FromResolve takes the handler from the PopUpsManager instance bound just above.
            Container
                .BindSignal<ItemUnaffordableSignal>()
                .ToMethod<PopUpsManager>(p => p.ShowCantAffordItemPopup).FromResolve();
        }
    }
}
