/*
 * Target provider asset that aims at the player agent, and returns null when the object manager or
 * player agent is missing.
 */
using Game.Core;
using UnityEngine;

namespace Game.Shooting.Config
{
    [CreateAssetMenu(fileName = "PlayerTargetProvider", menuName = "Gameplay/Config/TargetProviders/PlayerTargetProvider")]
    public class PlayerTargetProvider : TargetProvider
    {
        public override Transform GetTarget()
        {
            return GameplayCore.ObjectManager?.PlayerAgent?.transform;
        }
    }
}
