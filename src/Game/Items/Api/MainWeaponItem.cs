/*
 * Upgrade level entry holding the main gun's serialized GunData, exposed read-only.
 */
using Game.Environment;
using UnityEngine;

namespace Game.Items.Api
{
    [System.Serializable]
    public class MainWeaponItem : Item
    {
        [SerializeField]
        private GunData mainGunData;

        public GunData MainGunData => mainGunData;
    }
}
