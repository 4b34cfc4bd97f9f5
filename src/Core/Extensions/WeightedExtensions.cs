/*
 * Picks one item at random, with a chance in proportion to its weight. Zero-weight items are never
 * picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Extensions
{
    public static class WeightedExtensions
    {
        public static T PickWeighted<T>(this IEnumerable<T> source, Func<T, float> weight)
        {
            var items = source.ToList();
            float roll = UnityEngine.Random.Range(0f, items.Sum(weight));
            foreach (var item in items)
            {
                roll -= weight(item);
                if (roll < 0)
                {
                    return item;
                }
            }
            // Reached when the roll equals the total, since Range's float maximum is inclusive. An
            // empty list gives default.
            return items.LastOrDefault(x => weight(x) > 0);
        }
    }
}
