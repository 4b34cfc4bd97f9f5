/*
 * Grants currency behind a UI effect. Execute spawns the bonus-currency effect for the currency's
 * id and amount at the stored position, and hands the AddCurrency call to the effect as a
 * callback.
 */
using Core.Application;
using Game.Utils.Commands;
using UnityEngine;

namespace Shared.CurrencyTranslation.Command
{
    public class AddCurrencyWithVisualEffectCommand : ICommand
    {
        private readonly CurrencyType type;
        private readonly int amount;
        private readonly Vector3 visualEffectPosition;

        public AddCurrencyWithVisualEffectCommand(CurrencyType currencyType, int amount, Vector3 visualEffectStartingPosition)
        {
            type = currencyType;
            this.amount = amount;
            visualEffectPosition = visualEffectStartingPosition;
        }

        public void Execute()
        {
            // The balance changes only when the effect invokes the callback, not when Execute
            // returns.
            App.UIEffectsManager.SpawnBonusCurrencyEffect(
                App.Economy.GetCurrency(type).id,
                amount,
                visualEffectPosition,
                () => App.Economy.AddCurrency(type, amount));
        }
    }
}
