/*
 * Thin forwarding layer over the gameplay model, which is resolved once from the container at
 * construction. Every method passes straight through, so the rules for starting, ending and
 * continuing, and the Currency returned as continue data, all come from that model.
 */
using FenteRa.Currencies;
using FenteRa.Gameplay.Api;
using JetBrains.Annotations;
using Zenject;

namespace FenteRa.Api
{
    public class MGameplay
    {
        private readonly IGameplayModel gameplayModel;
        
        public MGameplay(DiContainer container)
        {
            gameplayModel = container.Resolve<IGameplayModel>();
        }

        public void StartGameplay()
        {
            gameplayModel.StartGameplay();
        }

        public void EndGameplay()
        {
            gameplayModel.EndGameplay();
        }

        public bool CanContinue()
        {
            return gameplayModel.CanContinue();
        }

        public bool TryContinue()
        {
            return gameplayModel.TryContinue();
        }

        public Currency GetContinueData()
        {
            return gameplayModel.GetContinueData();
        }
    }
}
