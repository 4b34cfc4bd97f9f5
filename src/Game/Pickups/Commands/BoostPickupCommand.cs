/*
 * A command that turns on the given boost type through GameplayCore.Boosts when it executes. The
 * type is fixed when the command is built.
 */
using Game.Boosts;
using Game.Core;
using Game.Utils.Commands;

namespace Game.Pickups.Commands
{
    public struct BoostPickupCommand : ICommand
    {
        #region Fields
        private BoostType type;
        #endregion
        
        #region Life Cycle
        public BoostPickupCommand(BoostType type)
        {
            this.type = type;
        }
        #endregion
        
        #region ICommand
        public void Execute()
        {
            GameplayCore.Boosts.Activate(type);
        }
        #endregion
    }
}
