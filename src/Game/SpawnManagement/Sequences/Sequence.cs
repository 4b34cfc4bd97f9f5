/*
 * A named, weighted group of entries that spawn together, usable within a score range.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Utils;
using Game.Utils.MinMaxRange;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.SpawnManagement.Sequences
{
    [System.Serializable]
    public class Sequence
    {
        public string id;
        [TableList]
        public List<Entry> entries = new List<Entry>();
        [Range(0, 1)]
        public float weight;

        [InlineProperty]
        public MinMaxFloat scoreRange = new MinMaxFloat(0, 9999999f);

        /// <summary>
        /// The length is the largest entry row. Max throws on an empty entries list.
        /// </summary>
        public float GetLenght() => entries.Max(x => x.row);
    }
}
