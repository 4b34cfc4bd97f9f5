/*
 * A loot table is a list of weighted entries, and each entry is a list of pickup configs.
 */
using System;
using System.Collections.Generic;
using Core.Extensions;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.Configs
{
    [Serializable]
    public class LootData
    {
        public List <PickupConfig> pickupData;

        [Range (0f, 1f)]
        public float weight;
    }

    [Serializable]
    public class LootTable
    {
        public bool IsValid => lootData.Count > 0;

        [TableList (AlwaysExpanded = true)]
        [SerializeField]
        private List <LootData> lootData = new List <LootData> ();

        public List<PickupConfig> GetWeighted ()
        {
            if (lootData == null || lootData.Count == 0)
            {
                return null;
            }

            // PickWeighted chooses one entry by its weight, and that entry's whole pickup list is
            // returned; a null or empty table returns null instead.
            return lootData.PickWeighted (x => x.weight).pickupData;
        }
    }
}
