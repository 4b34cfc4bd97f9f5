/*
 * Command run when a boss spawns; it stops the distance counter by disabling its component.
 */
using Game.Core;
using Game.Utils.Commands;

namespace Game.SpawnManagement.Commands
{
    public class OnBossSpawnedCommand : ICommand
    {
        public void Execute()
        {
            GameplayCore.DistanceCounter.enabled = false;
        }
    }
}
