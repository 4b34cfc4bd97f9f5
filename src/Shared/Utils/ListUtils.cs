/*
 * Extension method that returns true for a null list or a list with no elements.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shared.Utils
{
    public static class ListUtils
    {
        public static bool IsNullOrEmpty<T>(this IList<T> list)
        {
            return list == null || list.Count == 0;
        }
    }
}
