/*
 * Starts a camera shake with the configured time and amount when this object is enabled, disabled,
 * or both, as the two flags select.
 */
using Game.Core;
using UnityEngine;

namespace Game.Camera.Implementation
{
    public class CameraShakeActivator : MonoBehaviour
    {
        public float time;
        public float amount;
        public bool onEnable;
        public bool onDisable;

        private void OnEnable ()
        {
            if (onEnable)
            {
                GameplayCore.CameraShake.Shake (time, amount);
            }
        }

        private void OnDisable ()
        {
            // The null check lets disabling go ahead when GameplayCore.CameraShake is already
            // gone.
            if (onDisable && GameplayCore.CameraShake != null)
            {
                GameplayCore.CameraShake.Shake (time, amount);
            }
        }
    }
}
