/*
 * Registers developer panel actions, only in debug builds, that shift the level of every upgrade
 * by fixed amounts or reset them all to zero. Init first removes any actions with the same names
 * and then adds them again, so repeated calls leave one set. Each action reads all UpgradeConfig
 * instances afresh and forces every upgrade to its new level.
 */
using System.Collections.Generic;
using System.Linq;
using Core.DevPanel.Initialization;
using Game.Helpers.Meta;
using FenteRa.Api;
using FenteRa.Upgrades.Api;
using SELNOMEX.Utils.Configs.API;
using UnityEngine;
using UnityEngine.Events;

namespace Core.DevPanel.CustomOptions
{
    /// <summary>
    /// Adds Dev Panel options for changing the levels of all upgrades in the game.
    /// </summary>
    public class UpgradesDevOptions
    {
        private const string CATEGORY = "Upgrades";

        /// <summary>
        /// Each amount yields two actions, +n and -n, so the three amounts give six actions plus
        /// Reset.
        /// </summary>
        private static readonly int[] upgradeAmounts =
        {
            1, 10, 20
        };

        public static void Init()
        {
            if (!Debug.isDebugBuild)
            {
                return;
            }

            // The names removed here must match those AddOptions builds exactly, or repeated Init
            // calls would stack duplicate actions.
            Clear();
            AddOptions();
        }

        private static void Clear()
        {
            foreach (int upgradeAmount in upgradeAmounts)
            {
                DevActions.RemoveCustomAction($"Upgrade All +{upgradeAmount}");
            }

            foreach (int upgradeAmount in upgradeAmounts)
            {
                DevActions.RemoveCustomAction($"Upgrade All -{upgradeAmount}");
            }

            DevActions.RemoveCustomAction("Reset Upgrades");
        }

        private static void AddOptions()
        {
            foreach (int upgradeAmount in upgradeAmounts)
            {
                // The foreach variable is fresh in each iteration, so each lambda keeps its own
                // amount, for example 10.
                DevActions.AddCustomAction($"Upgrade All +{upgradeAmount}", () => AddXLevels(upgradeAmount),
                    CATEGORY);
            }

            foreach (int upgradeAmount in upgradeAmounts)
            {
                // The level is not bounded here: an upgrade at level 5 given -10 is asked for
                // level -5.
                DevActions.AddCustomAction($"Upgrade All -{upgradeAmount}", () => AddXLevels(-upgradeAmount),
                    CATEGORY);
            }

            DevActions.AddCustomAction("Reset Upgrades", ResetUpgrades, CATEGORY);
        }

        private static void ResetUpgrades()
        {
            List<IUpgradeConfig> configs = GetConfigs();

            foreach (IUpgradeConfig config in configs)
            {
                MApi.Upgrades.ForceUpgrade(config.UpgradeID, 0);
            }
        }

        private static void AddXLevels(int amount)
        {
            List<IUpgradeConfig> configs = GetConfigs();

            foreach (IUpgradeConfig config in configs)
            {
                MApi.Upgrades.ForceUpgrade(config.UpgradeID, config.CurrentLevel + amount);
            }
        }

        private static List<IUpgradeConfig> GetConfigs()
        {
            // Builds a new list on every call, so levels are read at the moment the action runs.
            return HConfigs.GetConfigs<UpgradeConfig>().Cast<IUpgradeConfig>().ToList();
        }
    }
}
