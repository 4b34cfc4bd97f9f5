/*
 * A portal adds no settings of its own beyond the shared track object ones.
 */
using Core.Sound;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.Configs
{
    [CreateAssetMenu (fileName = "PortalConfig", menuName = "Gameplay/Config/PortalConfig")]
    public class PortalConfig : TrackObjectConfig
    {
    }
}
