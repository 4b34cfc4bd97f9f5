/*
 * Builds the player's guns from the current tier upgrade in Awake, fires them every frame while
 * the screen is pressed, and reacts to boosts while enabled. A damage boost adds one projectile
 * per gun and sets the damage modifier, and a portal boost blocks shooting until it ends.
 */
using System.Collections.Generic;
using Core.Application;
using Game.Agents;
using Game.Boosts;
using Game.Environment.GunManagement;
using Game.Input.Api;
using Game.Items.Upgrades;
using Game.Utils;
using UnityEngine;

namespace Game.Environment.ShootingManagement
{
    public class PlayerWeaponsSystem : WeaponsSystem
    {
        private ITouchInput touchInput;

        private bool isShootingBlocked;
        
        /// <summary>
        /// Getter-only override, so each gun set up by WeaponsSystem gets the Friend team.
        /// </summary>
        public override Team TeamId => Team.Friend;

        public override bool IsShootingEnabled => !isShootingBlocked && touchInput.State.Equals(TouchState.Pressed);
        
        
        private void Awake()
        {
            touchInput = Core.GameplayCore.PlayerInput;
            
            InitWeaponSystem();
        }

        private void OnEnable()
        {
            BoostManager.OnBoostActivated += OnBoostActivated;
            BoostManager.OnBoostDeactivated += OnBoostDeactivated;
        }

        private void InitWeaponSystem()
        {
            List<GunData> gunsData = new();
            SideWeaponUpgradeConfig sideUpgradeConfig = App.TierUpgrade.CurrentLevelItem.sideDamageItem;
            MainWeaponUpgradeConfig mainUpgradeConfig = App.TierUpgrade.CurrentLevelItem.damageItem;

            // The main gun is always present; the side guns are added only once the side upgrade
            // is unlocked, and their mounts stay hidden otherwise.
            gunsData.Add(mainUpgradeConfig.CurrentLevelItem.MainGunData);
            
            if (sideUpgradeConfig.IsUnlocked)
            {
                gunsData.Add(sideUpgradeConfig.CurrentLevelItem.LeftGunData);
                gunsData.Add(sideUpgradeConfig.CurrentLevelItem.RightGunData);
            }

            PrepareGunsBasedOnData(gunsData.ToArray());
        }

        private void ModifyGunsDamage(float modifer)
        {
            foreach (var weapon in weapons)
            {
                weapon.Item2.GunDamageModifer = modifer;
            }
        }

        private void Update()
        {
            FireAll();
        }

        private void OnBoostActivated(BoostType boostType, BoostItem boostItem)
        {
            if (boostType == BoostType.Damage)
            {
                // Gun splits damage over its burst, so a count of 1 raised to 2 with boost value 2
                // fires two projectiles that each carry the unboosted damage.
                AddBursts(1);
                ModifyGunsDamage(boostItem.Value);
            }
            else if (boostType == BoostType.Portal)
            {
                isShootingBlocked = true;
            }
        }

        private void OnBoostDeactivated(BoostType boostType, BoostItem boostItem)
        {
            if (boostType == BoostType.Damage)
            {
                ResetBursts();
                // ResetBursts uses each gun's data count, so the burst returns to its original
                // size however many bursts the boost added.
                ModifyGunsDamage(1.0f);
            }
            else if (boostType == BoostType.Portal)
            {
                isShootingBlocked = false;
            }
        }

        private void OnDisable()
        {
            BoostManager.OnBoostActivated -= OnBoostActivated;
            BoostManager.OnBoostDeactivated -= OnBoostDeactivated;
        }
    }
}
