/*
 * Config of sequences that picks one by weight among those whose score range fits the given score.
 * It also rolls a required kill count from a range.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Extensions;
using Game.Utils.MinMaxRange;
using SELNOMEX.Utils.Configs.API;
using Sirenix.OdinInspector;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Game.SpawnManagement.Sequences
{
    [CreateAssetMenu(fileName = "SequenceConfig", menuName = "Gameplay/Config/Sequences/SequenceConfig")]
    public class SequenceConfig : AbstractConfig
    {
        [BoxGroup("Spawn Settings")]
        [Range(0.0f, 1.0f)]
        public float sequenceSpawnChance = 1.0f;

        [BoxGroup("Spawn Settings")]
        [SerializeField] private MinMaxInt requiredKillCount;

        [TableList]
        public List<Sequence> sequences = new List<Sequence>();

        public Sequence GetRandomSequence(float score)
        {
            return sequences
                .Where(x => x.scoreRange.IsInRange(score))
                .PickWeighted(x => x.weight);
        }

        public int GetRequiredKillCount()
        {
            // The integer overload of Random.Range excludes max, so min 3 and max 5 yield 3 or 4.
            return Random.Range(requiredKillCount.min, requiredKillCount.max);
        }
    }
}
