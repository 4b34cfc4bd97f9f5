/*
 * Holds the parameter key strings for analytics events as compile-time constants in one static
 * class, each value in snake_case.
 */
namespace Core
{
    public static class AnalyticsParam
    {
        public const string Sku = "sku";
        public const string Sessions = "sessions";
        public const string Games = "games";
        public const string Online = "online";
        public const string VideoAvailable = "video_available";
        /// <summary>
        /// SoftCurrency and HardCurrency hold the same strings as GameConsts.Economy.SOFT_CURRENCY
        /// and HARD_CURRENCY.
        /// </summary>
        public const string SoftCurrency = "soft_currency";
        public const string HardCurrency = "hard_currency";
        public const string Fuel = "fuel";
        public const string MaxFuel = "max_fuel";
        public const string PlayerLevel = "player_level";
        public const string Axgroup = "axgroup";
        public const string Sensitivity = "sensitivity";
        /// <summary>
        /// The prize keys mirror SoftCurrency, HardCurrency and Fuel with a prize_ prefix.
        /// </summary>
        public const string PrizeSoftCurrency = "prize_soft_currency";
        public const string PrizeHardCurrency = "prize_hard_currency";
        public const string PrizeFuel = "prize_fuel";
        public const string Exp = "exp";
        public const string Score = "score";
        public const string EnemiesScore = "enemies_score";
        public const string BonusScore = "bonus_score";
        public const string ActiveGun = "active_gun";
        public const string ActiveArmor = "active_armor";
        public const string ActiveMain = "active_main";
        public const string ActiveSide = "active_side";
        public const string Killer = "killer";
    }
}
