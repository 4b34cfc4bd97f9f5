/*
 * Obstacle settings on top of the shared track object ones: whether the obstacle explodes and
 * which warning indicators it uses.
 */
using System.Collections.Generic;
using Game.Boosts;
using Game.Effects.Api;
using Game.Obstacles.Indicators;
using UnityEngine;

namespace Game.Configs
{
    [CreateAssetMenu(fileName = "ObstacleConfig", menuName = "Gameplay/Config/Agents/ObstacleConfig")]
    public class ObstacleConfig : TrackObjectConfig
    {
        public bool shouldExplode;
        public List <WarningIndicator> warningIndicators;
    }
}
