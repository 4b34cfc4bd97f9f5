/*
 * Shakes this transform by placing it at a random offset, within a sphere of radius shakeAmount,
 * around the local position saved on enable until the timer runs out. A new Shake call replaces
 * the timer and the amount rather than adding to them.
 */
using UnityEngine;

namespace Game.Camera.Implementation
{
    public class CameraShake : MonoBehaviour
    {
        private Transform camTransform;

        public float shakeAmount;
        public float timer;
        private Vector3 originalPos;

        private void Awake ()
        {
            camTransform = transform;
        }

        private void OnEnable ()
        {
            originalPos = camTransform.localPosition;
        }

        private void Start ()
        {
            timer = 0;
        }

        public void Shake (float time, float amount)
        {
            timer = time;
            shakeAmount = amount;
        }

        private void Update ()
        {
            timer -= Time.deltaTime;
            if (timer > 0)
            {
                camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            }
            else
            {
                // This branch runs on every idle frame too, so this transform's local position
                // stays pinned to originalPos.
                camTransform.localPosition = originalPos;
            }
        }
    }
}
