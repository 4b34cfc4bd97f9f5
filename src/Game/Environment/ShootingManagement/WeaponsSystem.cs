/*
 * Owns a set of guns built from GunData. PrepareGunsBasedOnData creates one child Gun object per
 * entry, shows only the side mounts that some gun uses, and places and configures each gun at its
 * mount. FireAll then fires each gun while shooting is enabled, and burst changes are computed
 * from each gun's data count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.Agents;
using Game.Core;
using Game.Effects;
using Game.Environment.GunManagement;
using Game.ObjectManagement.Api;
using Game.Shooting.Config;
using Game.Utils;
using UnityEngine;

namespace Game.Environment.ShootingManagement
{
    public class WeaponsSystem : MonoBehaviour
    {
        private ISpawner spawner =>
            GameplayCore.Spawner;

        protected List<Gun> Guns => weapons.Select(x => x.Item2).ToList();

        public virtual bool IsShootingEnabled { get; set; } = true;
        public virtual Team TeamId { get; set; }

        /// <summary>
        /// Keeps each gun beside the data it came from, so AddBursts and ResetBursts can work from
        /// the configured count.
        /// </summary>
        protected readonly List<Tuple<GunData, Gun>> weapons = new();

        public void FireAll()
        {
            if (IsShootingEnabled)
            {
                foreach (var weapon in weapons)
                {
                    weapon.Item2.Fire();
                }
            }
        }

        public void PrepareGunsBasedOnData(GunData[] data)
        {
            // Runs once; a second call after the guns are built is ignored.
            if (weapons.Count > 0) return;

            foreach (var d in data)
            {
                var weaponObject = new GameObject("Weapon");
                weaponObject.transform.SetParent(transform);
                var gun = weaponObject.GetOrAddComponent<Gun>();
                gun.Set(d);
                weapons.Add(new Tuple<GunData, Gun>(d, gun));
            }

            // Passing true includes inactive mounts, so side mounts hidden earlier can be found
            // and switched back on.
            GunPoint[] mounts = GetComponentsInChildren<GunPoint>(true);

            foreach (var mount in mounts)
            {
                if (mount.Type == GunPointType.SideLeft || mount.Type == GunPointType.SideRight)
                {
                    mount.gameObject.SetActive(weapons.Any(x => x.Item1.pointType == mount.Type));
                }
            }

            // Each data pointType needs a matching GunPoint here, because FirstOrDefault gives
            // null otherwise and SetUpGun reads its Origin.
            weapons.ForEach(x =>
                SetUpGun(x.Item1, x.Item2, mounts.FirstOrDefault(y => y.Type == x.Item1.pointType)));
        }

        private void SetUpGun(GunData gunData, Gun gun, GunPoint gunPoint)
        {
            gun.transform.position = gunPoint.Origin.position;
            gun.transform.rotation = gunPoint.transform.rotation;
            gun.FireRate = gunData.fireRate;
            gun.BurstCount = gunData.count;
            gun.BurstOffset = gunData.burstsOffset;
            gun.ProjectileConfig = gunData.projectileConfig;
            gun.SetSpawner(spawner);
            // The team is copied at setup time, so later changes to TeamId do not reach guns that
            // are already built.
            gun.TeamId = TeamId;
        }

        public void AddBursts(int burstsToAdd)
        {
            foreach (var weapon in weapons)
            {
                // Computed from the data count, so calling it twice with 1 still gives count plus
                // 1 rather than plus 2.
                weapon.Item2.BurstCount = weapon.Item1.count + burstsToAdd;
            }
        }

        public void ResetBursts()
        {
            foreach (var weapon in weapons)
            {
                weapon.Item2.BurstCount = weapon.Item1.count;
            }
        }

        public List<Gun> GetGuns()
        {
            return Guns;
        }
    }
}
