/*
 * Converts rewards and score state into the data records that the Analytics calls take. Prize
 * lists are reduced by mapping each currency id to a CurrencyType and summing the amounts per type
 * through AppendPrize. Score data is copied straight from a ScoreManager.
 */
using System.Collections.Generic;
using FenteRa.Currencies;
using JetBrains.Annotations;
using Game.Score.Implementation;
using Shared.CurrencyTranslation;

namespace Core
{
	public static class AnalyticsUtils
	{
		[MustUseReturnValue]
		public static Analytics.PrizeAnalyticsData GeneratePrizeAnalyticsData(this CurrencyWrapper currencyWrapper, List<Currency> rewardsList)
		{
			var prizeData = new Analytics.PrizeAnalyticsData();
			// A null or empty list yields an all-default record instead of throwing.
			if (Shared.Utils.ListUtils.IsNullOrEmpty(rewardsList))
			{
				return prizeData;
			}

			for (int i = 0; i < rewardsList.Count; i++)
			{
				var currency = rewardsList[i];
				var currencyType = currencyWrapper.GetCurrencyTypeById(currency.id);
				// Amounts accumulate, so repeated currencies add up: soft 100, soft 50 and hard 5
				// give soft 150 and hard 5. The record is reassigned each time so that the sum
				// holds even if it is a value type.
				prizeData = AppendPrize(prizeData, currencyType, currency.amount);
			}

			return prizeData;
		}

		[MustUseReturnValue]
		public static Analytics.PrizeAnalyticsData GeneratePrizeAnalyticsData(CurrencyType currencyType, int amount)
		{
			return AppendPrize(new Analytics.PrizeAnalyticsData(), currencyType, amount);
		}

		private static Analytics.PrizeAnalyticsData AppendPrize(this Analytics.PrizeAnalyticsData prizeData,
			CurrencyType currencyType, int amount)
		{
			switch (currencyType)
			{
				case CurrencyType.Energy:
					prizeData.energyPrize += amount;
					break;
				case CurrencyType.SoftCurrency:
					prizeData.softCurrencyPrize += amount;
					break;
				case CurrencyType.HardCurrency:
					prizeData.hardCurrencyPrize += amount;
					break;
				// Any type other than energy, soft or hard throws, which aborts the conversion of
				// the whole list.
				default:
					throw new System.ArgumentOutOfRangeException();
			}

			return prizeData;
		}

		[MustUseReturnValue]
		public static Analytics.ScoreAnalyticsData GetAnalyticsScoreData(this ScoreManager scoreManager)
		{
			return new Analytics.ScoreAnalyticsData()
			{
				bonusScore = scoreManager.BonusScore,
				totalScore = scoreManager.TotalScore,
				enemysScore = scoreManager.EnemiesScore
			};
		}
	}
}
