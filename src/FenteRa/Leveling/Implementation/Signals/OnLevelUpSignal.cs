/*
 * Carries the new level after each level-up, or 0 after ResetLevel.
 */
namespace FenteRa.Leveling.Implementation.Signals
{
    public struct OnLevelUpSignal
    {
        public int level;

        public OnLevelUpSignal(int level)
        {
            this.level = level;
        }
    }
}
