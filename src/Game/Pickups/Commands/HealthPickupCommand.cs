/*
 * A command that heals the player agent by a share of the current level's value from the "Health"
 * boost upgrade.
 */
using Game.Boosts;
using Game.Core;
using FenteRa.Api;
using Game.Utils.Commands;

namespace Game.Pickups.Commands
{
    public struct HealthPickupCommand : ICommand
    {
        #region Fields
        private readonly float healthShare;
        #endregion
        
        #region Life Cycle
        public HealthPickupCommand(float healthShare ) 
        {
            this.healthShare = healthShare;
        }
        #endregion
        
        #region ICommand
        public void Execute()
        {
            // For example, a share of 0.25 and an upgrade value of 200 add 50 health. The upgrade
            // level is read when the command executes.
            float baseHealth = MApi.Upgrades.GetConfig<BoostUpgradeConfig>("Health").CurrentLevelItem.Value;
            float hpToAdd = healthShare * baseHealth;
            GameplayCore.ObjectManager.PlayerAgent.Health.Add(hpToAdd);
        }
        #endregion
    }
}
