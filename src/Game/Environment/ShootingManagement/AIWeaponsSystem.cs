/*
 * Enemy-team weapons system. SetConfig first prepares the guns from the agent config's shooting
 * data, then lets the subclass start firing.
 */
using Game.Agents;
using Game.Configs;

namespace Game.Environment.ShootingManagement
{
    public abstract class AIWeaponsSystem : WeaponsSystem
    {
        public override Team TeamId => Team.Enemy;

        public void SetConfig(ShootingAgentConfig config)
        {
            PrepareGunsBasedOnData(config.shootingData);
            TryStartFiring();
        }

        protected abstract void TryStartFiring();
    }
}
