/*
 * A command that adds a fixed experience amount to the current session when it executes. The value
 * is added as given, with no multiplier.
 */
using Game.Core;
using Game.Utils.Commands;

namespace Game.Pickups.Commands
{
    public struct ExperiencePickupCommand : ICommand
    {
        #region Fields
        private readonly int expToAdd;
        #endregion
        
        #region Life Cycle
        public ExperiencePickupCommand(int expToAdd)
        {
            this.expToAdd = expToAdd;
        }
        #endregion

        #region ICommand
        public void Execute()
        {
            GameplayCore.Session.Experience += expToAdd;
        }
        #endregion
    }
}
