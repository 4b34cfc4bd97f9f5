/*
 * When run, ends the boss phase: regular spawning is switched back on, the boss flag is cleared
 * and distance counting is enabled again.
 */
using Game.Core;
using Game.Utils.Commands;

namespace Game.Agents.Commands
{
    public class OnBossDiedCommand : ICommand
    {
        public void Execute()
        {
            GameplayCore.SpawnStrategy.IsSpawningEnabled = true;
            GameplayCore.SpawnStrategy.IsBossSpawn = false;
            
            // Resume distance scoring
            GameplayCore.DistanceCounter.enabled = true;
        }
    }
}
