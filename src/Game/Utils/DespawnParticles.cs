/*
 * Hands a finished particle effect back to the gameplay spawner. Awake switches the system's stop
 * action to Callback, so Unity calls OnParticleSystemStopped when the system stops. That handler
 * despawns either this object or its parent, depending on despawnParent.
 */
using Game.Core;
using UnityEngine;

namespace Game.Utils
{
    [RequireComponent(typeof(ParticleSystem))]
    public class DespawnParticles : MonoBehaviour
    {
        public bool despawnParent;

        private void Awake()
        {
            var particle = GetComponent<ParticleSystem>();
            var main = particle.main;
            main.stopAction = ParticleSystemStopAction.Callback;
        }

        public void OnParticleSystemStopped()
        {
            GameplayCore.Spawner.Despawn(despawnParent ? transform.parent.gameObject : gameObject);
        }
    }
}
