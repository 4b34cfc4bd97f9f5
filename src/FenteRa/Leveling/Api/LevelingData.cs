/*
 * Saved player progress: current level and total accumulated experience.
 */
using System;

namespace FenteRa.Leveling.Api
{
    [Serializable]
    public class LevelingData
    {
        public int level;
        public float experience;
    }
}
