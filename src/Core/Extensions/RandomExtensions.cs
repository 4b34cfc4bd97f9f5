using System.Collections.Generic;

namespace Core.Extensions
{
    public static class RandomExtensions
    {
        /// <summary>
        /// Any element with equal chance; an empty list throws.
        /// </summary>
        public static T PickRandom<T>(this IList<T> source)
        {
            return source[UnityEngine.Random.Range(0, source.Count)];
        }
    }
}
