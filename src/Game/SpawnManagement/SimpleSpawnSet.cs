/*
 * Asset grouping what the spawn strategy draws from: the sequence config, the pool of single
 * objects picked by weight, and the range of the random gap between spawn attempts.
 */
using SELNOMEX.Utils.Configs.API;
using System.Collections.Generic;
using Game.SpawnManagement.Sequences;
using Game.Configs;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.SpawnManagement
{
    [CreateAssetMenu(fileName = "SimpleSpawnSet", menuName = "Gameplay/Spawn/Simple Spawn Set")]
    public class SimpleSpawnSet : AbstractConfig
    {
        [BoxGroup("Sequence Settings")]
        public SequenceConfig sequences;

        [InlineEditor(InlineEditorModes.FullEditor, InlineEditorObjectFieldModes.Boxed)]
        public List<TrackObjectConfig> objects = new List<TrackObjectConfig>();

        /// <summary>
        /// The gap to the next spawn attempt is drawn between minSpawnDistance and
        /// maxSpawnDistance, in track-distance units.
        /// </summary>
        [BoxGroup("General Settings")]
        public float maxSpawnDistance = 2;
        [BoxGroup("General Settings")]
        public float minSpawnDistance = 1;
    }
}
