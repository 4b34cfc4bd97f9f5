/*
 * Currency id and per-continue costs; GameplayModel picks a cost by how many continues were
 * already bought.
 */
using System;
using System.Collections.Generic;

namespace FenteRa.Gameplay
{
    [Serializable]
    public class ContinueData
    {
        public string continueCurrencyId;
        public List<int> continueCostList;

        public int ContinueTiers => continueCostList.Count;
    }
}
