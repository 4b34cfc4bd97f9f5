/*
 * Level-up reward asset that, when claimed, adds count units of the hard currency through
 * App.Economy.AddCurrency.
 */
using Core.Application;
using CurrencyTranslation = Shared.CurrencyTranslation;
using FenteRa.Leveling.Api;
using UnityEngine;

namespace Game.Leveling.Rewards
{
    [System.Serializable, CreateAssetMenu(fileName = nameof(HardCurrencyReward), menuName = "Meta/Config/Player/Rewards/" + nameof(HardCurrencyReward))]
    public class HardCurrencyReward : LevelUpReward
    {
        public override void Claim(int count)
        {
            App.Economy.AddCurrency(CurrencyTranslation.CurrencyType.HardCurrency, count);
        }
    }
}
