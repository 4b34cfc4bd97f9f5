/*
 * Energy tuning values set in the editor and exposed read-only: the default renewable limit,
 * seconds per renew, energy gained per renew, energy spent per game, and the id of the currency
 * that represents energy.
 */
using UnityEngine;
using FenteRa.Currencies;
using SELNOMEX.Utils.Configs.API;


namespace Shared.Energy
{
    [CreateAssetMenu(fileName = "EnergyConfig", menuName = "Hub/Config/EnergyConfig")]
    public class EnergyConfig : AbstractConfig
    {
        [SerializeField] private int      defaultRenewableEnergyLimit   = default;
        [SerializeField] private int      timeInSecondsToRenewEnergyPoint = default;
        [SerializeField] private int      energyPerRenew = default;
        [SerializeField] private int      energyPerGame = default;
        [SerializeField] private Currency energyCurrency = default;

        public int DefaultRenewableEnergyLimit => defaultRenewableEnergyLimit;
        public int TimeInSecondsToRenewEnergyPoint => timeInSecondsToRenewEnergyPoint;
        public int EnergyPerRenew => energyPerRenew;
        public int EnergyPerGame => energyPerGame;
        /// <summary>
        /// Only the currency's id string is exposed, so consumers match energy by id and never get
        /// the currency reference itself.
        /// </summary>
        public string EnergyCurrencyID => energyCurrency.id;
    }
}
