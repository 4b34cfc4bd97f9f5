/*
 * A command that adds a fixed hard currency amount to the session when it executes. Unlike soft
 * currency, no tier multiplier is applied.
 */
using Game.Core;
using Game.Utils.Commands;

namespace Game.Pickups.Commands
{
    public struct HardCurrencyPickupCommand : ICommand
    {
        #region Fields
        private readonly int currencyToAdAmount;
        #endregion
        
        #region Life Cycle
        public HardCurrencyPickupCommand(int currencyToAdAmount)
        {
            this.currencyToAdAmount = currencyToAdAmount;
        }
        #endregion
        
        #region ICommand
        public void Execute()
        {
            GameplayCore.Session.HardCurrency += currencyToAdAmount;
        }
        #endregion
    }
}
