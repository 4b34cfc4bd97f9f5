/*
 * Shared slow-motion settings: the time scale used while slowed and the length of the fades.
 */
using UnityEngine;

namespace Game.SlowTime.Config
{
    [CreateAssetMenu(fileName = "SlowTimeConfig", menuName = "Gameplay/Config/SlowTime/SlowTimeConfig")]
    public class SlowTimeConfig : ScriptableObject
    {
        public float slowTimeFactor = 0.6f;

        [Header("Animation")] public float transitionDuration = 0.3f;
    }
}
