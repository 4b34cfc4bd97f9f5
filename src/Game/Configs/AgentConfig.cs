/*
 * Track object settings for an agent: health, damage and points, plus explosion data drawn inline.
 * Odin BoxGroup attributes gather the three stats into one inspector box, however the fields are
 * ordered in code.
 */
using Game.Agents;
using Game.Boosts;
using Game.Effects.Api;
using Game.Obstacles.Indicators;
using Game.Utils.MinMaxRange;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.Configs
{
    [CreateAssetMenu (fileName = "AgentConfig", menuName = "Gameplay/Config/Agents/AgentConfig")]
    public class AgentConfig : TrackObjectConfig
    {
        [BoxGroup ("Stats", showLabel: true, centerLabel: true)]
        public float health;

        [BoxGroup ("Explosion", showLabel: true, centerLabel: true)]
        [InlineProperty, HideLabel]
        public ExplosionData explostionData;

        [BoxGroup ("Stats", showLabel: true, centerLabel: true)]
        public float damage;

        [BoxGroup ("Stats", showLabel: true, centerLabel: true)]
        public int points;
    }
}
