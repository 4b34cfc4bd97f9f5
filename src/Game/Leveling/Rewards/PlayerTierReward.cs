/*
 * Level-up reward asset whose Claim ignores the count and does nothing.
 */
using Core.Application;
using FenteRa.Leveling.Api;
using UnityEngine;

namespace Game.Leveling.Rewards
{
    [System.Serializable, CreateAssetMenu(fileName = nameof(PlayerTierReward), menuName = "Meta/Config/Player/Rewards/" + nameof(PlayerTierReward))]
    public class PlayerTierReward : LevelUpReward
    {
        public override void Claim(int count)
        {
        }
    }
}
