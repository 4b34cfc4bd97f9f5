using UnityEngine;

namespace Game.Utils
{
    public class Timer
    {
        private float startTime;
        
        private float targetDuration;
        /// <summary>
        /// Uses unscaled real time, so pausing through timeScale does not stop the timer.
        /// </summary>
        private float TimeSinceStart => Time.realtimeSinceStartup - startTime;

        public bool Finished => TimeSinceStart >= targetDuration;

        public void Start(float duration)
        {
            targetDuration = duration;
            startTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Returns the elapsed fraction, clamped to the range 0 to 1. For example, 1 second into a
        /// 4-second duration gives 0.25. A zero or negative duration returns 0, while Finished is
        /// already true for it.
        /// </summary>
        public float GetProgressionPercentage()
        {
            if (targetDuration <= 0)
            {
                return 0;
            }

            return Mathf.Clamp01(TimeSinceStart / targetDuration);
        }
    }
}
