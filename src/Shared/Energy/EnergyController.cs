/*
 * Regenerates energy over time and spends it per game. The balance lives in the economy under
 * CurrencyType.Energy, while the renew timestamp, limit bonus and unlimited flag live in
 * App.PlayerProfile. The constructor credits energy earned while the game was closed. After that,
 * Update must be called regularly to refresh TimeToRenew and add EnergyPerRenew each time an
 * interval passes since LastRenewTime.
 */
using FenteRa.Api;
using Core.Application;
using Shared.CurrencyTranslation;
using UnityEngine;
using Game.Utils;

namespace Shared.Energy
{
    public class EnergyController
    {
        private readonly CurrencyType energyType = CurrencyType.Energy;
        private readonly Game.PlayerProfile.PlayerProfile playerProfile;
        private readonly EnergyConfig cfg;
        private readonly CurrencyWrapper economy;
        public System.Action OnLimitIncreased;

        public long TimeToRenew { get; private set; } = 0;

        public long TimeToPlay
        {
            get
            {
                // Counts one renew interval per missing point after the current one: with
                // EnergyPerGame 5, energy 2, TimeToRenew 40 and a 300-second interval, the result
                // is 40 + 300 * 2 = 640.
                int remainingEnergy = cfg.EnergyPerGame - CurrentEnergy;
                if (remainingEnergy > 0)
                {
                    return TimeToRenew + cfg.TimeInSecondsToRenewEnergyPoint * (remainingEnergy - 1);
                }

                return 0;
            }
        }

        public bool IsEnergyFull => CurrentEnergy >= EnergyLimit;

        public int EnergyLimit => cfg.DefaultRenewableEnergyLimit + ExtraEnergy;

        public bool IsUnlimited
        {
            get => App.PlayerProfile.IsEnergyUnlimited;
            private set => App.PlayerProfile.IsEnergyUnlimited = value;
        }

        private int ExtraEnergy
        {
            get => App.PlayerProfile.ExtraEnergyUnits;
            set => App.PlayerProfile.ExtraEnergyUnits = value;
        }

        private long LastRenewTime
        {
            get => App.PlayerProfile.LastEnergyRenewTime;
            set => App.PlayerProfile.LastEnergyRenewTime = value;
        }

        public EnergyController()
        {
            cfg = MApi.Utils.GetConfig<EnergyConfig>();
            AddIdleTimeEnergy();
        }

        public void SetUnlimited()
        {
            IsUnlimited = true;
            OnLimitIncreased?.Invoke();
            FillEnergy();
        }

        private void AddIdleTimeEnergy()
        {
            long timeDelta = CurrentTimestamp - LastRenewTime;
            // Multiplies the whole intervals elapsed by EnergyPerRenew and caps the result by the
            // room left under the limit: 1000 idle seconds at 300 per interval and 1 per renew
            // gives 3, which fits when energy is 7 of 10.
            int idleTimeEnergy = Mathf.Clamp(Mathf.FloorToInt(timeDelta / (float)cfg.TimeInSecondsToRenewEnergyPoint) * cfg.EnergyPerRenew, 0, EnergyLimit - CurrentEnergy);

            // Advances the timestamp only by the intervals actually credited, so the leftover 100
            // of those 1000 seconds still count toward the next point.
            long renewTimestamp = LastRenewTime + cfg.TimeInSecondsToRenewEnergyPoint *
                                  (idleTimeEnergy / cfg.EnergyPerRenew);
            AddEnergy(idleTimeEnergy, renewTimestamp);
        }

        public void Update()
        {
            // While energy is full the timer is not advanced, so TimeToRenew keeps its last value.
            if (IsEnergyFull)
            {
                return;
            }

            TimeToRenew = LastRenewTime + cfg.TimeInSecondsToRenewEnergyPoint - CurrentTimestamp;

            if (TimeToRenew <= 0)
            {
                AddEnergy(cfg.EnergyPerRenew);
            }
        }

        public bool ConsumeEnergy()
        {
            if (IsUnlimited)
            {
                return true;
            }
            // Read before spending: if energy was full the timer was idle and starts now;
            // otherwise the current interval keeps its progress.
            bool isEnergyFull = IsEnergyFull;

            if (App.Economy.TryRemoveCurrency(energyType, cfg.EnergyPerGame))
            {
                if (isEnergyFull)
                {
                    LastRenewTime = CurrentTimestamp;
                }

                return true;
            }

            return false;
        }

        public void FillEnergy()
        {
            int energyToFill = EnergyLimit - CurrentEnergy;

            AddEnergy(energyToFill);
        }

        private void AddEnergy(int value, long? timestamp = null)
        {
            // Zero or negative amounts leave both balance and timestamp untouched, which makes
            // FillEnergy do nothing at or above the limit.
            if (value <= 0)
            {
                return;
            }
            App.Economy.AddCurrency(energyType, value);

            LastRenewTime = timestamp ?? CurrentTimestamp;
        }

        public void ExtendEnergyLimit(int value)
        {
            ExtraEnergy += value;
            OnLimitIncreased?.Invoke();
            // Grants the added capacity as energy at once, passing LastRenewTime so the running
            // interval is not reset.
            AddEnergy(value, LastRenewTime);
        }

        private int CurrentEnergy => App.Economy.GetCurrency(energyType).amount;

        // The wall clock; a start that runs on simulated time puts its own clock here.
        public static System.Func<System.DateTime> Clock = () => System.DateTime.UtcNow;

        private static long CurrentTimestamp => DateTimeUtils.ToTimestamp(Clock());

        public Core.Analytics.PrizeAnalyticsData GetEnergyPerGameAnalytics()
        {
            return new Core.Analytics.PrizeAnalyticsData()
            {
                energyPrize = cfg.EnergyPerGame
            };
        }
    }
}
