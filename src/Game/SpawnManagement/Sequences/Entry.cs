/*
 * One placement inside a spawn sequence: the lane (1 to 5 in the inspector), the row offset, the
 * object config to spawn and its spawn type.
 */
using System;
using Game.Configs;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.SpawnManagement.Sequences
{
    [Serializable]
    public class Entry
    {
        [Range(1, 5)]
        public int lane;
        [TableColumnWidth(55)]
        public int row;
        public TrackObjectConfig objectConfig;
        [EnumToggleButtons, TableColumnWidth(100)]
        public SpawnType spawnType;
    }
}
