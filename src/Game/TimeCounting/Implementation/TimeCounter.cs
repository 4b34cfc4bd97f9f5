/*
 * Accumulates scaled frame time since the singleton began updating and exposes it through
 * ITimeCounter.
 */
using Game.TimeCounting.Api;
using Game.Utils;
using UnityEngine;

namespace Game.TimeCounting.Implementation
{
    public class TimeCounter : Singleton<TimeCounter>, ITimeCounter
    {
        public float ScaledTimeFromStartup { get; private set; }

        public void Update()
        {
            // Time.deltaTime is scaled, so this stops growing while the time scale is 0.
            ScaledTimeFromStartup += Time.deltaTime;
        }
    }
}
