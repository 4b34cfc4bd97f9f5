using UnityEngine;

namespace Game.Utils
{
    public static class MathfUtils
    {
        /// <summary>
        /// Compares squared distance against squared range, which avoids a square root. The bound
        /// is exclusive, so a point exactly at range counts as out of range.
        /// </summary>
        public static bool IsInRange(this Vector3 position, Vector3 center, float range)
        {
            return (center - position).sqrMagnitude < range * range;
        }
        
        public static int Round(float value, int round)
        {
            return value.RoundToNearest(round);
        }

        /// <summary>
        /// Divides, rounds and multiplies back. For example, 17 to the nearest 5 gives 17 / 5 =
        /// 3.4, which rounds to 3, so the result is 15. Mathf.RoundToInt rounds halves to even, so
        /// 12.5 to the nearest 5 gives 2.5, then 2, so 10.
        /// </summary>
        public static int RoundToNearest(this float value, int round)
        {
            return Mathf.RoundToInt(value / round) * round;
        }
    }
}
