/*
 * Serializable inclusive ranges: IsInRange accepts both ends, and MinMaxInt's random value can be
 * max because Unity's int Range excludes its upper bound.
 */
using System;

namespace Game.Utils.MinMaxRange
{
    [Serializable]
    public struct MinMaxInt
    {
        public int min;
        public int max;

        public bool IsInRange(int value)
        {
            return value >= min && value <= max;
        }

        public int GetRandomValue()
        {
            // Example: min 2 and max 4 give 2, 3 or 4.
            return UnityEngine.Random.Range(min, max + 1);
        }
    }

    [Serializable]
    public struct MinMaxFloat
    {
        public float min;
        public float max;

        public MinMaxFloat(float min, float max)
        {
            this.min = min;
            this.max = max;
        }

        public bool IsInRange(float value)
        {
            return value >= min && value <= max;
        }
    }
}
