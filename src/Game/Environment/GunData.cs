/*
 * Serializable shooting settings for one gun, edited in the inspector; AIShootingData extends it
 * without adding fields.
 */
using System;
using Game.Environment.GunManagement;
using Game.Shooting.Config;

namespace Game.Environment
{
    [Serializable]
    public class GunData
    {
        public GunPointType pointType;
        public ProjectileConfig projectileConfig;
        public float damage;
        public int effectiveRange;
        public float fireRate;
        public int count;
        public float burstsOffset;
        public float initialShootingDelay;
    }
}
