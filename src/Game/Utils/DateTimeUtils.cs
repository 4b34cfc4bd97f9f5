/*
 * Converts between DateTime values and Unix timestamps counted in whole seconds.
 */
using System;

namespace Game.Utils
{
    public static class DateTimeUtils
    {
        private static DateTime Epoch => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime FromTimestamp(long timestamp)
        {
            // The result has UTC kind.
            return Epoch.AddSeconds(timestamp);
        }

        public static long ToTimestamp(this DateTime dateTime)
        {
            return dateTime.TotalSeconds();
        }

        private static long TotalSeconds(this DateTime dateTime)
        {
            // Subtraction ignores DateTimeKind, so a local time is counted as if it were UTC. The
            // cast to long truncates any fractional seconds.
            return (long)(dateTime - Epoch).TotalSeconds;
        }
    }
}
