/*
 * Base settings shared by every spawnable track object config: the prefab, the effect and sounds
 * for destruction, for showing and for leaving the screen, a loot table, movement data and a spawn
 * weight from 0 to 100.
 */
using Core.Sound;
using Game.Effects.Api;
using SELNOMEX.Utils.Configs.API;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.Configs
{
    public abstract class TrackObjectConfig : AbstractConfig
    {
        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public GameObject prefab;

        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public VisualEffectType destroyEffect;

        /// <summary>
        /// This field is shown only when destroyEffect is Custom.
        /// </summary>
        [ShowIf ("destroyEffect", VisualEffectType.Custom, animate: true)]
        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public GameObject customDestroyEffect;

        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public SoundType destroySound;

        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public SoundType showSound;

        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public SoundType offScreenSound;

        /// <summary>
        /// PropertyOrder 10 draws the loot table after the lower-ordered fields, and HideLabel with
        /// InlineProperty draws its fields directly instead of behind a foldout.
        /// </summary>
        [PropertyOrder(10)]
        [InlineProperty, HideLabel]
        public LootTable lootTable;

        [BoxGroup ("Movement", showLabel: true, centerLabel: true)]
        [InlineProperty, HideLabel]
        public MovementData movementData;

        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        [Range(0f, 100f)]
        public float spawnWeight;
    }
}
