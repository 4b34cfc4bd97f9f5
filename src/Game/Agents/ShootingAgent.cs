/*
 * Enemy agent that, after the normal agent setup, passes its shooting config to every
 * AIWeaponsSystem beneath it, including inactive ones.
 */
using Game.Configs;
using Game.Environment.ShootingManagement;

namespace Game.Agents
{
    public class ShootingAgent : AiAgent
    {
        private ShootingAgentConfig Config => config as ShootingAgentConfig;

        public override void SetConfig(TrackObjectConfig cfg)
        {
            base.SetConfig(cfg);

            foreach (var weaponsSystem in GetComponentsInChildren<AIWeaponsSystem>(true))
            {
                weaponsSystem.SetConfig(Config);
            }
        }
    }
}
