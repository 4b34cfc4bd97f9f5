/*
 * Tuning values for spawning track objects: minimum gaps between agents and sequences, spawn
 * distances, fast-show timing, a delay after nitro and an average object speed.
 */
using SELNOMEX.Utils.Configs.API;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.SpawnManagement.Data
{
    [CreateAssetMenu(fileName = "SpawnerConfig", menuName = "Gameplay/Config/Spawner/SpawnerConfig")]
    public class SpawnerConfig : AbstractConfig
    {
        public float minDistanceBetweenAgents;
        public float minDistnaceBetweenSequences;
        public float minDistanceBetweenAgentAndSequence;
        public float sequenceSpawnDistance;
        public float fastShowSpawnDistance;
        public float spawnDistance;

        public float agentFastShowTime;
        public float agentFastShowMultiplier;
        public float waitTimeToSpawnAfterNitro;

        public float averageTrackObjsSpeed;
    }
}
