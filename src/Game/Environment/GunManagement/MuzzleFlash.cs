/*
 * Attaches muzzle flash particles to each gun of the parent WeaponsSystem and replays them
 * whenever that gun fires. Start pairs each gun with the first child GunPoint of its point type
 * and spawns one particle object per muzzle origin there. It stores those particles under the
 * gun's instance id and subscribes to OnGunFired.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Core;
using Game.Environment.ShootingManagement;
using UnityEngine;

namespace Game.Environment.GunManagement
{
    public class MuzzleFlash : MonoBehaviour
    {
        [SerializeField]
        private GameObject muzzlePrefab;

        private readonly Dictionary<int, List<ParticleSystem>> particles = new();
        private List<Gun> guns;

        private void Start()
        {
            GunPoint[] weaponPoints = GetComponentsInChildren<GunPoint>();
            // The guns must already exist; PlayerWeaponsSystem builds them in Awake, which runs
            // before Start.
            guns =  GetComponentInParent<WeaponsSystem>().GetGuns();
            
            for (int i = 0; i < guns.Count; i++)
            {
                var gun = guns[i];
                var gunId = gun.GetInstanceID();
                particles[gun.GetInstanceID()] = new List<ParticleSystem>();
                // First throws if no child GunPoint matches the gun's point type.
                var point = weaponPoints.Where(x => x.Type == gun.PointType).First();

                foreach (var origin in point.MuzzleOrigins)
                {
                    var muzzle = GameplayCore.Spawner.Spawn<ParticleSystem>(muzzlePrefab, origin.position);
                    // Parented to the origin so the flash follows the gun mount.
                    muzzle.transform.SetParent(origin);
                    muzzle.transform.rotation = origin.rotation;
                    particles[gunId].Add(muzzle);
                }

                gun.OnGunFired += OnGunFired;
            }
        }

        private void OnDestroy()
        {
            if (guns == null) return;
            
            for (int i = 0; i < guns.Count; i++)
            {
                var gun = guns[i];
                
                if(gun == null) continue;
                
                gun.OnGunFired -= OnGunFired;
            }
        }

        private void OnGunFired(Gun gun)
        {
            var muzzles = particles[gun.GetInstanceID()]; 
            
            for (int i = 0; i < muzzles.Count; i++)
            {
                // Calling Clear before Play restarts a flash that is still playing from its first
                // frame.
                muzzles[i].Clear();
                muzzles[i].Play();
            }
        }
    }
}
