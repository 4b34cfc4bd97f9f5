/*
 * Forwards leveling signals from the injected Zenject SignalBus to Analytics. A level-up is
 * reported as is, and a claimed reward is reported with its count placed in the prize field that
 * matches the reward type. Subscriptions are made in Start and removed in OnDestroy, so the bus
 * must be injected before Start.
 */
using System;
using Game.Leveling.Rewards;
using FenteRa.Leveling.Api;
using FenteRa.Leveling.Implementation.Signals;
using UnityEngine;
using Zenject;

namespace Core
{
	public class LevelingAnalytics : MonoBehaviour
	{
		[Inject] private SignalBus signalBus;

		private void Start()
		{
			signalBus.Subscribe<OnLevelUpSignal>(OnLevelUp);
			signalBus.Subscribe<OnLevelingRewardClaimedSignal>(OnLevelUpReward);
		}

		private void OnLevelUp(OnLevelUpSignal signal)
		{
			Analytics.LevelUp();
		}

		private void OnLevelUpReward(OnLevelingRewardClaimedSignal signal)
		{
			var prizeData = new Analytics.PrizeAnalyticsData();

			LevelingRewardData levelingReward = signal.levelingReward;
			LevelUpReward reward = levelingReward.reward;

			// Reward types other than these three leave every prize field at its default and are
			// still reported.
			switch (reward)
			{
				case HardCurrencyReward _:
					prizeData.hardCurrencyPrize = levelingReward.count;
					break;
				case SoftCurrencyReward _:
					prizeData.softCurrencyPrize = levelingReward.count;
					break;
				case EnergyReward _:
					prizeData.energyPrize = levelingReward.count;
					break;
			}

			Analytics.LevelUpReward(prizeData);
		}

		private void OnDestroy()
		{
			signalBus.Unsubscribe<OnLevelUpSignal>(OnLevelUp);
			signalBus.Unsubscribe<OnLevelingRewardClaimedSignal>(OnLevelUpReward);
		}
	}
}
