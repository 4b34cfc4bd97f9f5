/*
 * A command that puts a warning indicator in the lane of a track object. ObstacleBase fires one of
 * these for each warning prefab in its config.
 */
using Game.Agents;
using Game.Core;
using Game.Obstacles.Indicators;
using Game.Utils;
using Game.Utils.Commands;
using UnityEngine;

namespace Game.Obstacles.Commands
{
    public struct LaneInDangerCommand : ICommand
    {
        #region Fields
        private readonly TrackObject targetObject;
        private readonly WarningIndicator warningPrefab;
        #endregion
        
        #region Life Cycle
        public LaneInDangerCommand(WarningIndicator warningPrefab, TrackObject targetObject)
        {
            this.targetObject = targetObject;
            this.warningPrefab = warningPrefab;
        }
        #endregion
        
        #region ICommand
        public void Execute()
        {
            // The indicator takes the target's current x and the prefab config's fixed y, with z
            // at 0. Init has to follow in the same frame, because the indicator's Update reads the
            // target.
            WarningIndicator warning =
                GameplayCore.Spawner.Spawn<WarningIndicator>(warningPrefab.gameObject,
                    new Vector3(targetObject.transform.position.x, warningPrefab.SpawnYPos));
            warning.Init(targetObject);
        }
        #endregion
    }
}
