/*
 * Defines the names used for analytics events as string constants. The top-level category names
 * sit directly in AnalyticsCategory, and nested static classes hold the subcategory and action
 * names for each area, so a caller reaches a value by its path, for example Menu.Main.SHOP, which
 * reads "shop". Two helpers, GetGun and GetDeath, build indexed names from private format
 * templates. Every value is a const, so it is compiled into the calling code, and a changed string
 * takes effect only in code rebuilt against it.
 */
namespace Core
{
    public static class AnalyticsCategory
    {
        #region Main categories names

        /// <summary>
        /// Its value, af_purchase, is not the lower-cased constant name, unlike the other top-level
        /// categories here.
        /// </summary>
        public const string APPSFLYER_PURCHASE = "af_purchase";
        public const string LAUNCH = "launch";
        public const string FOCUS = "focus";
        
        public const string IAP_PURCHASE = "iap_purchase"; // Summary
        public const string MONETIZATION = "monetization"; // Summary

        public const string MENU = "menu";
        public const string GAMEPLAY = "gameplay";

        #endregion

        #region Subcategories

        /// <summary>
        /// Launch.LAUNCH has the same value as the top-level LAUNCH, so the two cannot be told
        /// apart once compared as strings.
        /// </summary>
        public static class Launch
        {
            public const string LAUNCH = "launch"; // Summary
            public const string LAUNCH_OPENED = "launch_opened"; // Summary
            public const string GDPR = "gdpr";
            public const string GDPR_DISPLAYED = "gdpr_displayed";
            public const string GDPR_ACCEPTED = "gdpr_accepted";
        }

        /// <summary>
        /// MENU and GAMEPLAY here hold the same strings as the top-level MENU and GAMEPLAY.
        /// </summary>
        public static class Focus
        {
            public const string MENU = "menu";
            public const string GAMEPLAY = "gameplay";
            public const string FOCUS_LOST = "focus_lost"; // Summary
        }

        /// <summary>
        /// Several values recur elsewhere: Menu.GDPR equals Launch.GDPR, and EMPTY_FUEL and SHOP
        /// reappear in IapPurchase.
        /// </summary>
        public static class Menu
        {
            public const string MAIN = "main";
            public const string OPTIONS = "options";
            public const string ABOUT = "about";
            public const string GDPR = "gdpr";
            public const string TECH = "tech";
            public const string EMPTY_FUEL = "empty_fuel";
            public const string SHOP = "shop";
            /// <summary>
            /// A private template, reachable only through GetGun.
            /// </summary>
            private const string GUN_N = "gun_{0}";

            /// <summary>
            /// The index is formatted as given, with no range check, so gunIdx 3 gives gun_3 and -1
            /// gives gun_-1.
            /// </summary>
            public static string GetGun(int gunIdx) { return string.Format(GUN_N, gunIdx); }

            /// <summary>
            /// OPTIONS, TECH and SHOP repeat the Menu-level values options, tech and shop.
            /// </summary>
            public static class Main
            {
                public const string HUB = "hub";
                public const string PLAY_GAME = "play_game"; // Summary
                public const string OPTIONS = "options";
                public const string GUNS = "guns";
                public const string TECH = "tech";
                public const string SHOP = "shop";
                public const string COMPANIONS = "companions";
                public const string WORLD = "world";
                public const string QUESTS = "quests";
                public const string CALENDAR = "calendar";
                public const string LEADERBOARD = "leaderboard";
                public const string PLUS_SIGN = "plus_sign";
            }

            public static class Options
            {
                public const string MUSIC_ON = "music_on"; // Summary
                public const string MUSIC_OFF = "music_off"; // Summary
                public const string SOUND_ON = "sound_on"; // Summary
                public const string SOUND_OFF = "sound_off"; // Summary
                public const string PERSONALIZE_ADS_ON = "personalize_ads_on"; // Summary
                public const string PERSONALIZE_ADS_OFF = "personalize_ads_off"; // Summary
                public const string RESTORE_IOS_IAP_COMPLETED = "restore_ios_iap_completed"; // Summary
                public const string RESTORE_IOS_IAP_FAILED = "restore_ios_iap_failed"; // Summary
                public const string RESTORE_IOS_IAP_CLICKED_AFTER_RESTORE = "restore_ios_iap_clicked_after_restore";
                public const string RESTORE_GP_IAP_COMPLETED = "restore_gp_iap_completed"; // Summary
                /// <summary>
                /// This name is close to RESTORE_IOS_IAP_CLICKED_AFTER_RESTORE, so pick by value:
                /// restore_ios_iap_click versus restore_ios_iap_clicked_after_restore.
                /// </summary>
                public const string RESTORE_IOS_IAP_CLICK = "restore_ios_iap_click"; // Summary
                public const string MORE_GAMES_CLICK = "more_games_click"; // Summary
                public const string SENSITIVITY_SET = "sensitivity_set"; // Summary
                public const string ABOUT_WINDOW_CLICK = "about_window_click"; // Summary
                public const string GDPR_WINDOW_CLICK = "gdpr_window_click"; // Summary
                public const string OPTIONS_BACK = "options_back";
            }

            public static class Gdpr
            {
                public const string PRIVACY_POLICY_CLICK = "privacy_policy_click";
                public const string TERMS_OF_USE_CLICK = "terms_of_use_click";
                public const string EULA_CLICK = "eula_click";
                public const string GDPR_CLOSE = "gdpr_close";
            }

            public static class About
            {
                public const string WEBSITE_CLICK = "website_click";
                public const string CONTACT_US_CLICK = "contact_us_click";
                public const string ABOUT_CLOSE = "about_close";
            }

            public static class EmptyFuel
            {
                public const string EMPTY_FUEL_WINDOW = "empty_fuel_window";
                public const string WAIT_CLICK = "wait_click";
                public const string FUEL_TRADE_HC = "fuel_trade_hc";
                /// <summary>
                /// The value is play_clicked, without the fuel prefix the constant name carries, so
                /// it equals any other play_clicked string.
                /// </summary>
                public const string FUEL_AD_PLAY_CLICKED = "play_clicked";
            }

            public static class Guns
            {
                public const string GUN_PURCHASED = "gun_purchased";
                public const string GUN_OPENED = "gun_opened";
                public const string GUN_SELECTED = "gun_selected";
                public const string GUN_TRADE_HC = "gun_trade_hc";
                public const string GUN_TRADE_SC = "gun_trade_sc";
                /// <summary>
                /// Guns.UpgradeType and Tech.UpgradeType are separate classes with the same simple
                /// name, so refer to each by its full path; the armor, main and side values here
                /// also end three AnalyticsParam active_ keys.
                /// </summary>
                public static class UpgradeType
                {
                    public const string ARMOR = "armor";
                    public const string MAIN = "main";
                    public const string SIDE = "side";
                }
            }

            /// <summary>
            /// All five shop trade values end in _trade_hc.
            /// </summary>
            public static class Shop
            {
                public const string SHOP_REFILL_TRADE_HC = "shop_refill_trade_hc";
                public const string MAX_FUEL_TRADE_HC = "max_fuel_trade_hc";
                public const string CASH_SMALL_TRADE_HC = "cash_small_trade_hc";
                public const string CASH_MEDIUM_TRADE_HC = "cash_medium_trade_hc";
                public const string CASH_BIG_TRADE_HC = "cash_big_trade_hc";
            }

            public static class Tech
            {
                /// <summary>
                /// Each of the five tech trade values ends in _trade_sc, although none of the
                /// constant names carries that suffix.
                /// </summary>
                public const string SCORE_TRADE = "score_trade_sc";
                public const string DAMAGE_TRADE = "damage_trade_sc";
                public const string MAGNET_TRADE = "magnet_trade_sc";
                public const string NITRO_TRADE = "nitro_trade_sc";
                public const string HEALTH_TRADE = "health_trade_sc";

                /// <summary>
                /// These five values match the lower-cased names of the first five BoostType
                /// members, from Score to Health.
                /// </summary>
                public static class UpgradeType
                {
                    public const string SCORE = "score";
                    public const string DAMAGE = "damage";
                    public const string MAGNET = "magnet";
                    public const string NITRO = "nitro";
                    public const string HEALTH = "health";
                }
            }
        }

        public static class Gameplay
        {
            public const string GAME_STARTED = "game_started"; // Summary
            public const string GAME_FINISHED = "game_finished"; // Summary
            /// <summary>
            /// A private template, used only by GetDeath.
            /// </summary>
            private const string DEATH_N = "death_{0}"; // Summary
            public const string CONTINUE_SHOWN = "continue_shown";
            public const string CONTINUE_CLICK = "continue_click";
            public const string CONTINUE_SKIP = "continue_skip";
            public const string LEVEL_UP = "level_up";
            public const string LEVEL_UP_REWARD = "level_up_reward";
            public const string SUMMARY = "summary";

            /// <summary>
            /// deathNum 2 yields death_2, and the number goes into the template unchecked.
            /// </summary>
            public static string GetDeath(int deathNum) { return string.Format(DEATH_N, deathNum); }

            public static class Summary
            {
                public const string SUMMARY_SHOWN = "summary_shown"; // Summary
                public const string SUMMARY_CLOSE = "summary_close";
                public const string DOUBLE_CLICK = "double_click";
                public const string DONT_DOUBLE = "dont_double";
            }

            public static class Motivation
            {
                public const string MOTIVATION_SHOWN = "motivation_shown";
            }

            /// <summary>
            /// MOTIVATION and the Motivation class differ only in case, which C# treats as distinct
            /// names; the same holds for BONUS and Bonus below.
            /// </summary>
            public const string MOTIVATION = "motivation";

            public const string BONUS = "bonus";

            public static class Bonus
            {
                public const string BONUS_SHOWN = "bonus_shown";
                public const string BONUS_GRANTED = "bonus_granted";
                public const string BONUS_CLOSE = "bonus_close";
            }
        }

        /// <summary>
        /// Monetization holds no string of its own: AdType names ad kinds, and the VIDEO_ constants
        /// name started, finished and skipped videos.
        /// </summary>
        public static class Monetization
        {
            public static class AdType
            {
                public const string REWARDED_DOUBLE = "rewarded_double";
                public const string REWARDED_BONUS = "rewarded_bonus";
                public const string REWARDED_FUEL = "rewarded_fuel";
                public const string INTERSTITIAL = "interstitial";
            }

            public const string VIDEO_STARTED = "video_started";
            public const string VIDEO_FINISHED = "video_finished";
            public const string VIDEO_SKIPPED = "video_skipped";
        }

        /// <summary>
        /// SHOP and EMPTY_FUEL repeat the Menu.SHOP and Menu.EMPTY_FUEL strings, and the remaining
        /// four name purchase outcomes from attempt to failed.
        /// </summary>
        public static class IapPurchase
        {
            public const string SHOP = "shop";
            public const string EMPTY_FUEL = "empty_fuel";
            public const string ATTEMPT = "attempt";
            public const string COMPLETED = "completed";
            public const string CANCELLED = "cancelled";
            public const string FAILED = "failed";
        }

        #endregion
    }
}
