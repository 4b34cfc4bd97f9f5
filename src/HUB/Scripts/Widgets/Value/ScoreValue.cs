/*
 * A ValueWidget with a nested enum that names the score kinds.
 */
namespace HUB.Scripts.Widgets.Value
{
    public class ScoreValue : ValueWidget
    {
        public enum ScoreType
        {
            TotalScore,
            DistanceScore,
            EnemiesScore,
            BonusScore
        }
    }
}
