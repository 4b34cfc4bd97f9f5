/*
 * Sound identifiers with explicit numbers: gameplay sounds sit below 100, UI sounds start at 100,
 * and some numbers are skipped.
 */
namespace Core.Sound
{
    public enum SoundType
    {
        /// <summary>
        /// Changing a fixed number changes which member any stored integer maps to.
        /// </summary>
        None = 0,
        Shoot = 3,
        EnemyDie = 7,
        Rocket = 12,
        CashCollect = 13,
        NitroCollect = 14,
        HpCollect = 15,
        MagnetCollect = 16,
        XpCollect = 17,
        GunCollect = 18,
        Warning = 19,
        PlayerDeath = 20,
        NitroStart = 21,
        NitroEnd = 22,
        GoldCollect = 23,
        ScoreCollect = 24,
        Highscore = 25,
        PortalStart = 26,
        PortalEnd = 27,
        //UI
        WindowOpen = 100,
        WindowClose = 101,
        Buy = 103,
        Swipe = 104,
        ButtonClick = 105,
        UpgradeSuccess = 106,
        UpgradeFailed = 107
    }
}
