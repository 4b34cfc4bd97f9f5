/*
 * Pickup settings: the resource kind, and either a boost type or a resource amount. The ShowIf and
 * HideIf pair keys on pickupResourceType, so a Boost pickup shows only boostType and any other
 * kind shows only resourceAmount. InlineEditor lets the asset be edited in place wherever it is
 * referenced.
 */
using Game.Boosts;
using Game.Effects.Api;
using Game.Pickups;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.Configs
{
    [CreateAssetMenu (fileName = "PickupConfig", menuName = "Gameplay/Config/PickupConfig")]
    [InlineEditor(InlineEditorModes.FullEditor, InlineEditorObjectFieldModes.Boxed)]
    public class PickupConfig : TrackObjectConfig
    {
        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public PickupResourceType pickupResourceType;

        [ShowIf ("pickupResourceType", PickupResourceType.Boost, animate: true)]
        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public BoostType boostType;

        [HideIf ("pickupResourceType", PickupResourceType.Boost, animate: true)]
        [BoxGroup ("General Settings", showLabel: true, centerLabel: true)]
        public int resourceAmount;
    }
}
