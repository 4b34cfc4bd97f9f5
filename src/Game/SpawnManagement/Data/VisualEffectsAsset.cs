/*
 * Holds visual effect prefabs grouped by effect type, plus a floating text prefab. Each group
 * returns its particle prefabs in turn, and the asset looks groups up by type.
 */
using System;
using System.Collections.Generic;
using Game.Effects.Api;
using SELNOMEX.Utils.Configs.API;
using Sirenix.OdinInspector;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game.SpawnManagement.Data
{
    [Serializable]
    public class ParticleData
    {
        public VisualEffectType Type => type;
        public bool RotateTowardsHit => rotateTowardsHit;
        public bool InverseRotation => inverseRotation;

        public List<GameObject> ParticleObjects => particleObjects;

        [SerializeField] private VisualEffectType type;
        [SerializeField] private List<GameObject> particleObjects;
        [SerializeField] private bool rotateTowardsHit;
        /// <summary>
        /// Shown in the inspector only when rotateTowardsHit is ticked.
        /// </summary>
        [SerializeField, ShowIf("rotateTowardsHit")] private bool inverseRotation;

        /// <summary>
        /// Starts at -1 so that the first call returns index 0. The field is private and not
        /// serialized, so the position lives on this data object and is shared by all of its
        /// callers.
        /// </summary>
        private int currentClipIndex = -1;

        public GameObject GetNextClip()
        {
            if (particleObjects.Count <= 0)
            {
                return null;
            }

            currentClipIndex++;
            // Wraps around: with 3 prefabs, successive calls return indices 0, 1, 2, 0 and so on.
            currentClipIndex %= particleObjects.Count;

            return particleObjects[currentClipIndex];
        }
    }

    [CreateAssetMenu]
    public class VisualEffectsAsset : AbstractConfig
    {
        public GameObject FloatingText => floatingText;

        [SerializeField] private List<ParticleData> particles;
        [SerializeField] private GameObject floatingText;

        public ParticleData GetParticleByType(VisualEffectType type)
        {
            // The first entry with a matching type wins; returns null if none matches.
            return particles.Find(x => x.Type == type);
        }
    }
}
