/*
 * Upgrade level entry with separate GunData for the left and right side guns;
 * SideWeaponUpgradeConfig.Generate writes the same stats to both.
 */
using Game.Environment;
using FenteRa.Upgrades.Api;
using UnityEngine;

namespace Game.Items.Api
{
    [System.Serializable]
    public class SideWeaponItem : Item
    {
        [SerializeField]
        private GunData leftGunData;
        [SerializeField]
        private GunData rightGunData;

        public GunData LeftGunData => leftGunData;
        public GunData RightGunData => rightGunData;
    }
}
