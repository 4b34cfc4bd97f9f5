/*
 * Holds a single factor for converting score into experience.
 */
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace Game.Leveling.Config
{
    [CreateAssetMenu(fileName = nameof(ExperienceConfig), menuName = "Gameplay/Config/Experience/" + nameof(ExperienceConfig))]
    public class ExperienceConfig : AbstractConfig
    {
        public float scoreToExperienceFactor;
    }
}
