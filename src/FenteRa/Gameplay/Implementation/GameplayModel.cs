/*
 * Prices and charges continues during a run: each continue costs the cost-list entry at the number
 * of continues bought so far, paid through ICurrencyModel. continueCount is the only run state,
 * and EndGameplay resets it to 0.
 */
using UnityEngine;
using FenteRa.Currencies;
using FenteRa.Currencies.Api;
using FenteRa.Gameplay.Api;

namespace FenteRa.Gameplay.Implementation
{
    public class GameplayModel : IGameplayModel
    {
        private readonly ContinueData continueData;
        private readonly ICurrencyModel currencyModel;
        /// <summary>
        /// Successful continues in the current run; it increases only when payment succeeds.
        /// </summary>
        private int continueCount;

        public GameplayModel(ICurrencyModel currencyModel, ContinueData continueData)
        {
            this.currencyModel = currencyModel;
            this.continueData = continueData;
        }
        
        public void StartGameplay()
        {
            Debug.Log("[Gameplay] " + nameof(StartGameplay));
        }

        public void EndGameplay()
        {
            Debug.Log("[Gameplay] " + nameof(EndGameplay));
            continueCount = 0;
        }

        public bool CanContinue()
        {
            return IsEnoughCurrency();
        }

        private bool IsEnoughCurrency()
        {
            return currencyModel.IsEnough(continueData.continueCurrencyId, GetCurrentContinueCost);
        }

        private int GetCurrentContinueCost => GetContinueCost(continueCount);

        private int GetContinueCost(int continueIndex)
        {
            // Counts past the list's end reuse the last cost: with costs [10, 20, 50], counts 0,
            // 1, 2 and 5 give 10, 20, 50 and 50. The list must hold at least one entry.
            continueIndex = Mathf.Clamp(continueIndex, 0, continueData.ContinueTiers - 1);
            return continueData.continueCostList[continueIndex];
        }

        public bool TryContinue()
        {
            if (IsEnoughCurrency() == false)
            {
                return false;
            }

            var result = currencyModel.TryRemoveCurrency(continueData.continueCurrencyId, GetCurrentContinueCost);

            if (result)
            {
                continueCount++;
            }

            return result;
        }

        public Currency GetContinueData()
        {
            // A new Currency holding the next continue's price, built fresh on each call.
            return new Currency(continueData.continueCurrencyId, GetCurrentContinueCost);
        }

    }
}
