/*
 * Times events with one shared Stopwatch: Start resets and starts it, and LogTime stops it and
 * logs the milliseconds with an event name.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Shared
{
    public static class TimeLogger
    {
        private static Stopwatch stopwatch = new Stopwatch();
    
        public static void Start()
        {
            stopwatch.Reset();
            stopwatch.Start();
        }

        public static void LogTime(string eventName)
        {
            // Because the stopwatch stays stopped, a second LogTime without a new Start logs the
            // same elapsed time.
            stopwatch.Stop();
            Debug.LogFormat("[TimeLogger] Time elapsed: {0} Event: {1}", stopwatch.ElapsedMilliseconds, eventName);
        }
    }
}
