/*
 * Level-up reward asset that, when claimed, adds count units of the soft currency through
 * App.Economy.AddCurrency.
 */
using Core.Application;
using FenteRa.Leveling.Api;
using CurrencyTranslation = Shared.CurrencyTranslation;
using UnityEngine;

namespace Game.Leveling.Rewards
{
    [System.Serializable, CreateAssetMenu(fileName = nameof(SoftCurrencyReward), menuName = "Meta/Config/Player/Rewards/" + nameof(SoftCurrencyReward))]
    public class SoftCurrencyReward : LevelUpReward
    {
        public override void Claim(int count)
        {
            App.Economy.AddCurrency(CurrencyTranslation.CurrencyType.SoftCurrency, count);
        }
    }
}
