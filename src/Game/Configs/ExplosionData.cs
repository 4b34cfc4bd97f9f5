/*
 * Holds an explosion's radius, its damage and a time range that defaults to 0 to 1; IsValid needs
 * both range and damage above zero.
 */
namespace Game.Configs
{
    using System;
    using Game.Utils.MinMaxRange;

    [Serializable]
    public class ExplosionData
    {
        public float range;
        public float damage;
        public MinMaxFloat explosionTime = new MinMaxFloat (0f, 1f);

        public bool IsValid ()
        {
            return range > 0f && damage > 0f;
        }
    }
}
