/*
 * Shooting agent with boss movement that, after the full enemy death chain including scoring,
 * fires the command that resumes normal spawning.
 */
using System;
using Game.Agents.Commands;
using Game.Configs;
using Game.Core;
using Game.Movement.Implementation;
using Game.Utils.Commands;

namespace Game.Agents
{
    public class BossAgent : ShootingAgent
    {
        protected override void Die()
        {
            base.Die();
            
            CommandManager.Fire<OnBossDiedCommand>();
        }

        protected override Type GetMovementType()
        {
            return typeof(BossMovement);
        }
    }
}
