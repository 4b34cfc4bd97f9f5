/*
 * Holds designer-set tuning for player touch input: whether vertical dragging is allowed, resting
 * and pressed vertical offsets, offset tween time, and drag distance per inch.
 */
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace Game.Input.Implementation
{
    [CreateAssetMenu(fileName = nameof(PlayerInputConfig), menuName = "Gameplay/Config/Input/" + nameof(PlayerInputConfig))]
    public class PlayerInputConfig : AbstractConfig
    {
        public bool allowVerticalMovement;
        public float yOffsetNotPressed;
        public float yOffsetPressed;
        public float yOffsetDuration = 2;
        public float movementPerInch = 5;
    }
}
