/*
 * An agent config plus an array of AI shooting data entries, edited in the inspector.
 */
using Game.Agents;
using Game.Boosts;
using Game.Effects.Api;
using Game.Environment;
using Game.Utils.MinMaxRange;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.Configs
{
    [CreateAssetMenu (fileName = "ShootingAgentConfig", menuName = "Gameplay/Config/Agents/ShootingAgentConfig")]
    public class ShootingAgentConfig : AgentConfig
    {
        public AIShootingData[] shootingData;
    }
}
