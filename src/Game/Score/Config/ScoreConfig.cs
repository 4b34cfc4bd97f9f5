/*
 * Score settings. The factor scales distance travelled into distance points alongside the tier
 * multiplier.
 */
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace Game.Score.Config
{
    [CreateAssetMenu(fileName = "ScoreConfig", menuName = "Gameplay/Config/Score/ScoreConfig")]
    public class ScoreConfig : AbstractConfig
    {
        public float distanceToPointsFactor = 1f;
    }
}
