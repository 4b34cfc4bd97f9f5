/*
 * Tuning for WarningIndicator: the target distances that trigger show and hide, the fixed row y,
 * and the tween duration used both ways.
 */
using UnityEngine;

namespace Game.Obstacles.Indicators
{
    [CreateAssetMenu(fileName = "WarningIndicatorConfig", menuName = "Gameplay/Config/Warnings/WarningIndicatorConfig")]
    public class WarningIndicatorConfig : ScriptableObject
    {
        public float showDistance;
        public float hideDistance;
        public float yPosition;
        public float showTime = .5f;
    }
}
