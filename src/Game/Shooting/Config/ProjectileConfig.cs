/*
 * Track object settings for projectiles, with an added reference to a muzzle prefab.
 */
using Game.Configs;
using UnityEngine;

namespace Game.Shooting.Config
{
    [CreateAssetMenu(fileName = "ProjectileConfig", menuName = "Gameplay/Config/Projectiles/ProjectileConfig")]
    public class ProjectileConfig : TrackObjectConfig
    {
        public GameObject muzzlePrefab;
    }
}
