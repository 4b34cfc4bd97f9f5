/*
 * Groups string constants for economy keys, player values and window names in nested static
 * classes, so callers share one spelling of each.
 */
namespace Game.Helpers.Meta
{
    public static class GameConsts
    {
        public static class Economy
        {
            /// <summary>
            /// These values equal the AnalyticsParam soft_currency and hard_currency keys.
            /// </summary>
            public const string SOFT_CURRENCY = "soft_currency";
            public const string HARD_CURRENCY = "hard_currency";
            public const string ENERGY = "energy";
        }

        public static class Player
        {
            /// <summary>
            /// The player values are capitalized words, unlike the snake_case economy keys.
            /// </summary>
            public const string DISTANCE = "Distance";
            public const string REPUTATION = "Reputation";

            public static class Upgrades
            {
                public const string VEHICLE = "Vehicle";
            }
        }

        public static class Windows
        {
            /// <summary>
            /// The window names are PascalCase strings, separate from any analytics names.
            /// </summary>
            public static class HUB
            {
                public const string GARAGE = "Garage";
                public const string MAIN_MENU = "MainMenu";
                public const string ENERGY = "Energy";
                public const string UPPER_PANEL = "UpperPanel";
            }

            public static class GameplayUI
            {
                public const string SUMMARY_SCREEN = "SummaryScreen";
                public const string GAME_HUD = "GameHUD";
                public const string CONTINUE = "Continue";
            }
        }
    }
}
