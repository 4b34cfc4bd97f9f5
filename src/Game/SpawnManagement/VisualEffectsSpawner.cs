/*
 * Spawns visual effects from an effects asset: particle clips by effect type, optionally turned
 * toward the last hit direction, and floating-text prefabs with their text set.
 */
using Game.Core;
using Game.Effects.Api;
using Game.SpawnManagement.Data;
using TMPro;
using UnityEngine;

namespace Game.SpawnManagement
{
    public class VisualEffectsSpawner : MonoBehaviour
    {
        [SerializeField] private VisualEffectsAsset assets;

        public GameObject SpawnParticle(VisualEffectType type, Vector3 position)
        {
            var particle = assets.GetParticleByType(type);
            // An effect type the asset does not have returns null, so callers must handle null.
            if (particle == null)
            {
                return null;
            }

            var effectGO = GameplayCore.Spawner.Spawn(particle.GetNextClip(), position);

            if (particle.RotateTowardsHit)
            {
                // normal of the collision is not very reliable, so the last hit direction is used instead
                Vector3 normal = GameplayCore.CollisionManager.LastHitDirection;
                // Zeroing z keeps the effect's up axis in the track's XY plane.
                normal.z = 0;
                // InverseRotation makes the effect face against the hit direction.
                effectGO.transform.up = particle.InverseRotation ? -normal : normal;
            }

            return effectGO;
        }

        public GameObject SpawnFloatingTextEffect(string text, Vector3 position)
        {
            var floatingText = GameplayCore.Spawner.Spawn(assets.FloatingText, position);

            // The text goes on the first TextMeshPro found in the spawned object's children.
            floatingText.GetComponentInChildren<TextMeshPro>().text = text;
            return floatingText;
        }
    }
}
