/*
 * Decides when a boss should appear from the total score and tracks which score threshold comes
 * next. The condition checks whether the score is above bossSpawnScore times an iterator that
 * starts at 1. After a boss spawns, the iterator moves past every threshold the score has already
 * crossed. ResetIterator puts it back to 1.
 */
using Game.Configs;
using Game.Core;
using UnityEngine;

namespace Game.SpawnManagement
{
    [CreateAssetMenu(fileName = "BossSpawnConfig", menuName = "Gameplay/Spawn/BossSpawnConfig")]
    public class BossSpawnConfig : ScriptableObject
    {
        private int iterator = 1;
        public TrackObjectConfig bossObject;
        public float spawnDistance = 5;
        public int bossSpawnScore;
        
        /// <summary>
        /// Override this method to comparison integration
        /// </summary>
        public virtual bool GetBossSpawnCondition()
        {
            return GameplayCore.ScoreManager.TotalScore > GetBossSpawnScore(iterator);
        }

        public virtual void IncrementConditionIterator()
        {
            iterator++;

            // Example: bossSpawnScore 100, score 350, iterator 1. The iterator becomes 2,
            // dividedValue is 3, which is at least 2, so the iterator jumps to 4 and the next
            // threshold is 400.
            var dividedValue = Mathf.FloorToInt(GameplayCore.ScoreManager.TotalScore / bossSpawnScore); 
            if(dividedValue >= iterator)
            {
                iterator = dividedValue+1;
            }
            
            Debug.LogFormat("iterator incremented iterator: {0} score: {1}", iterator, GameplayCore.ScoreManager.TotalScore);
        }

        public void ResetIterator()
        {
            iterator = 1;
        }

        protected virtual float GetBossSpawnScore(int index)
        {
            return bossSpawnScore * index;
        }
        
    }
}
