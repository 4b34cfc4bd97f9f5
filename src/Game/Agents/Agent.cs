/*
 * Gives each agent its own Health, set up from its AgentConfig in SetConfig, and ties Health's
 * death event to Die. Die runs the base despawn steps and then an area explosion when the config
 * holds a valid one.
 */
using Game.Agents.Health;
using Game.Configs;
using Game.Core;
using UnityEngine;

namespace Game.Agents
{
    public abstract class Agent : TrackObject
    {
        public Health.Health Health { get; } = new Health.Health();

        public float Damage => Config.damage;

        public override bool IsAlive => Health.IsAlive;

        protected AgentConfig Config => config as AgentConfig;

        public override void SetConfig(TrackObjectConfig cfg)
        {
            base.SetConfig(cfg);
            
            Health.Setup(Config.health);
        }

        protected override void Die()
        {
            base.Die();
            Explode();
        }

        protected override void Awake()
        {
            base.Awake();

            // Die is virtual, so this binds the most derived override and a lethal hit runs the
            // whole subclass Die chain.
            Health.OnDeath += Die;
        }

        private void Explode()
        {
            if (Config.explostionData.IsValid())
                GameplayCore.ObjectManager.HitAgentsInRange(transform.position, Config.explostionData);
        }
    }
}
