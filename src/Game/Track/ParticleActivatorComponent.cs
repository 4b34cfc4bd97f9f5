/*
 * Starts and stops the ParticleSystem on the same GameObject, through a bool toggle or two
 * no-argument shortcuts.
 */
using UnityEngine;

namespace Game.Track
{
    public class ParticleActivatorComponent : MonoBehaviour
    {
        private ParticleSystem particles;

        private void Awake()
        {
            // Requires a ParticleSystem on this GameObject before any Activate call.
            particles = GetComponent<ParticleSystem>();
        }

        public void Activate(bool active)
        {
            if (active)
            {
                particles.Play();
            }
            else
            {
                particles.Stop();
            }
        }

        public void Activate()
        {
            Activate(true);
        }

        public void Deactivate()
        {
            Activate(false);
        }
    }
}
