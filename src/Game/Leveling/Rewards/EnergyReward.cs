/*
 * Level-up reward asset that, when claimed, adds count units of the Energy currency through
 * App.Economy.AddCurrency.
 */
using Core.Application;
using CurrencyTranslation = Shared.CurrencyTranslation;
using FenteRa.Leveling.Api;
using UnityEngine;

namespace Game.Leveling.Rewards
{
    [System.Serializable, CreateAssetMenu(fileName = nameof(EnergyReward), menuName = "Meta/Config/Player/Rewards/" + nameof(EnergyReward))]
    public class EnergyReward : LevelUpReward
    {
        public override void Claim(int count)
        {
            App.Economy.AddCurrency(CurrencyTranslation.CurrencyType.Energy, count);
        }
    }
}
