/*
 * A command that adds soft currency to the session, scaled by the soft currency multiplier of the
 * current tier level.
 */
using Core;
using Core.Application;
using Game.Core;
using Game.Items.Api;
using Game.Utils;
using Game.Utils.Commands;
using UnityEngine;

namespace Game.Pickups.Commands
{
    public struct SoftCurrencyPickupCommand : ICommand
    {
        #region Fields
        private readonly int currencyToAdAmount;
        #endregion

        #region Life Cycle
        public SoftCurrencyPickupCommand(int currencyToAdAmount)
        {
            // The multiplier is read when the command is built, not in Execute. For example, 10
            // with a multiplier of 1.5 is stored as 15 after MathfUtils.Round with step 1.
            TierItem tierItem = App.TierUpgrade.CurrentLevelItem;
            this.currencyToAdAmount = MathfUtils.Round(currencyToAdAmount * tierItem.softCurrencyMultiplier, 1);
        }
        #endregion

        #region ICommand
        public void Execute()
        {
            GameplayCore.Session.SoftCurrency += currencyToAdAmount;
        }
        #endregion
    }
}
