/*
 * Turns item upgrade signals from the injected SignalBus into Analytics events while enabled. Tier
 * upgrades are logged as gun purchases by tier index. Main, side and armor upgrades are logged
 * with their level and matching tier, split by whether the price was soft or hard currency. Boost
 * upgrades are logged per boost type, named by the upgrade id.
 */
using System;
using Core.Application;
using Game.Boosts;
using Game.Items.Upgrades;
using FenteRa.Currencies;
using FenteRa.Upgrades.Api;
using FenteRa.Upgrades.Signals;
using Shared.CurrencyTranslation;
using UnityEngine;
using Zenject;

namespace Core
{
	public class UpgradesAnalytics : MonoBehaviour
	{
		[Inject] private SignalBus signalBus;
		private static TierListConfig Tiers => App.Tiers;

		private void OnEnable()
		{
			signalBus.Subscribe<ItemUpgradedSignal>(OnUpgrade);
		}

		private void OnUpgrade(ItemUpgradedSignal signal)
		{
			var upgradeCfg = signal.upgradeConfig;

			// Cases are tested top to bottom, so a config matching TierUpgradeConfig never reaches
			// the later cases. Unlisted config types log nothing.
			switch (upgradeCfg)
			{
				case TierUpgradeConfig gunTier:
					Analytics.GunPurchased(Tiers.GetTierIndex(gunTier));
					return;
				case MainWeaponUpgradeConfig mainCfg:
					TierUpgradeConfig mainTier = Tiers.GetCorrespondingTierUpgrade(upgradeCfg);
					// If no corresponding tier is found, nothing is logged.
					if (mainTier != null) LogTierItemUpgrade(mainCfg, mainTier, signal.price, Analytics.UpgradeType.Main);
					break;
				case SideWeaponUpgradeConfig sideCfg:
					TierUpgradeConfig sideTier = Tiers.GetCorrespondingTierUpgrade(upgradeCfg);
					if (sideTier != null) LogTierItemUpgrade(sideCfg, sideTier, signal.price, Analytics.UpgradeType.Side);
					break;
				case ArmorUpgradeConfig armorCfg:
					TierUpgradeConfig armorTier = Tiers.GetCorrespondingTierUpgrade(upgradeCfg);
					if (armorTier != null) LogTierItemUpgrade(armorCfg, armorTier, signal.price, Analytics.UpgradeType.Armor);
					break;
				case BoostUpgradeConfig boostCfg:
					// The id must parse as a BoostType name or number, otherwise nothing is
					// logged.
					if (Enum.TryParse(boostCfg.UpgradeID, out BoostType boostType))
					{
						LogBoostUpgrade(boostType, boostCfg);
					}

					break;
			}
		}

		private static void LogTierItemUpgrade(IUpgradeConfig upgradeCfg, TierUpgradeConfig tier, Currency price,
			Analytics.UpgradeType upgradeType)
		{
			// A price in any other currency logs nothing.
			if (price.IsSoftCurrency())
			{
				Analytics.GunUpgradeSoftCurrency(upgradeCfg.CurrentLevel, upgradeType, tier);
			}
			else if (price.IsHardCurrency())
			{
				Analytics.GunUpgradeHardCurrency(upgradeCfg.CurrentLevel, upgradeType, tier);
			}
		}

		private static void LogBoostUpgrade(BoostType boostType, BoostUpgradeConfig boostUpgrade)
		{
			switch (boostType)
			{
				case BoostType.Score:
					Analytics.ScoreBoostUpgrade(boostUpgrade.CurrentLevel);
					break;
				case BoostType.Damage:
					Analytics.DamageBoostUpgrade(boostUpgrade.CurrentLevel);
					break;
				case BoostType.Magnet:
					Analytics.MagnetBoostUpgrade(boostUpgrade.CurrentLevel);
					break;
				case BoostType.Nitro:
					Analytics.NitroBoostUpgrade(boostUpgrade.CurrentLevel);
					break;
				case BoostType.Health:
					Analytics.HealthBoostUpgrade(boostUpgrade.CurrentLevel);
					break;
				// This is reached if the parsed value is not one of the five listed, for example a
				// numeric id outside the enum's defined values.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void OnDisable()
		{
			signalBus.Unsubscribe<ItemUpgradedSignal>(OnUpgrade);
		}
	}
}
