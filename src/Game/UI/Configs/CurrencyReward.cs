/*
 * Serializable holder for a list of currency rewards.
 */
using FenteRa.Currencies;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game.UI.Configs
{
    [Serializable]
    public struct CurrencyReward
    {
        [SerializeField]
        private List<Currency> currencyRewardList;

        /// <summary>
        /// Returns a new list on each read, so adding or removing items does not change the
        /// serialized list.
        /// </summary>
        public List<Currency> CurrencyRewardList => currencyRewardList.ToList();
    }
}
