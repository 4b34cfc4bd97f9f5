/*
 * Builds the reward list for a bonus ad: energy first, when energy is limited and low, then gold
 * and soft currency. Amounts come from serialized settings, and each currency id is read from the
 * economy for its type. Soft currency scales with what the session earned.
 */
using Core.Application;
using FenteRa.Currencies;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SELNOMEX.Utils.Configs.API;
using Game.Core;
using CurrencyTranslation = Shared.CurrencyTranslation;

namespace Game.UI.Configs
{
    [CreateAssetMenu(fileName = "BonusAdRewardsConfig", menuName = "Gameplay/Configs/BonusAdRewardsConfig")]
    public class BonusAdRewardsConfig : AbstractConfig
    {
        [SerializeField]
        private float softCurrencyMultiplier = 4;
        [SerializeField]
        private int minSoftCurrencyAmount = 100;
        [SerializeField]
        private int goldRewardAmount = 4;
        [SerializeField]
        private int energyRewardAmount = 1;
        [SerializeField]
        private int minEnergyToShowEnergyReward = 1;

        public List<Currency> GetRewards()
        {
            var result = new List<Currency>();
            var energyRemainder = App.Economy.GetCurrency(CurrencyTranslation.CurrencyType.Energy);
            // Energy is added only when energy is not unlimited and the amount is at most
            // minEnergyToShowEnergyReward. With a minimum of 1, an amount of 1 includes it and 2
            // does not.
            if (!App.Energy.IsUnlimited && energyRemainder.amount <= minEnergyToShowEnergyReward)
            {
                result.Add(GetEnergy());
            }
            // Gold and soft currency are always added, so the list holds two or three rewards.
            result.Add(GetGold());
            result.Add(GetSoftCurrency());
            return result;
        }

        private Currency GetGold()
        {
            var goldId = App.Economy.GetCurrency(CurrencyTranslation.CurrencyType.HardCurrency).id;
            return new Currency
            {
                amount = goldRewardAmount,
                id = goldId,
            };
        }

        private Currency GetEnergy()
        {
            var energyId = App.Economy.GetCurrency(CurrencyTranslation.CurrencyType.Energy).id;
            return new Currency
            {
                amount = energyRewardAmount,
                id = energyId,
            };
        }

        private Currency GetSoftCurrency()
        {
            var softCurrencyId = App.Economy.GetCurrency(CurrencyTranslation.CurrencyType.SoftCurrency).id;
            // Example: a session earning 30 with multiplier 4 gives 120. A session earning 10
            // gives 40, which is raised to the minimum of 100.
            var softCurrencyAmount = GameplayCore.Session.SoftCurrency * softCurrencyMultiplier;
            softCurrencyAmount = Mathf.Max(softCurrencyAmount, minSoftCurrencyAmount);
            // The float amount is rounded to an int.
            return new Currency
            {
                amount = Mathf.RoundToInt(softCurrencyAmount),
                id = softCurrencyId,
            };
        }
    }
}
