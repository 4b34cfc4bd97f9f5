/*
 * Builds analytics events that always carry a shared snapshot of player and app state. Create and
 * CreateMonetization pass a new event through AddCommonParameters, which chains Parameter calls
 * that read configuration, profile counters, connectivity, ad readiness, currency balances, the
 * fuel limit and the player level. Each remaining extension method attaches one more named value
 * and returns the event, so callers can keep chaining after Create.
 */
using FenteRa.Api;
using SELNOMEX.Analytics.API;
using SELNOMEX.AnalyticsHBI.Implementation;
using Core.Application;
using Shared.Ads;
using Shared.CurrencyTranslation;

namespace Core
{
	public static class AnalyticsEventExtension
	{
		/// <summary>
		/// Every common parameter is evaluated at the moment of this call.
		/// </summary>
		public static AnalyticsEvent Create(string eventName)
		{
			return AddCommonParameters(AnalyticsEvent.Create(eventName));
		}

		/// <summary>
		/// Works like Create but starts from a monetization event carrying the amount in cents,
		/// then casts the chained result back to the monetization type.
		/// </summary>
		public static AnalyticsMonetizationEvent CreateMonetization(string eventName, int cents)
		{
			return AddCommonParameters(AnalyticsMonetizationEvent.Create(eventName, cents)) as AnalyticsMonetizationEvent;
		}

		/// <summary>
		/// App's player profile, economy and energy, plus MApi, must be set up before any event is
		/// created, because every parameter is read from them here.
		/// </summary>
		private static AnalyticsEvent AddCommonParameters(this AnalyticsEvent analyticsEvent)
		{
			return analyticsEvent
				.Parameter("sku", MApi.Utils.GetConfig<HBIAnalyticsConfig>().Sku)
				.Parameter("sessions", App.PlayerProfile.AnalyticsData.SessionsCount)
				.Parameter("games", App.PlayerProfile.AnalyticsData.GamesCount)
				.Parameter("online", InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified)
				.Parameter("video_available", RewardedAds.IsAdReady)
				.Parameter("soft_currency", App.Economy.GetCurrency(CurrencyType.SoftCurrency).amount)
				.Parameter("hard_currency", App.Economy.GetCurrency(CurrencyType.HardCurrency).amount)
				.Parameter("fuel", App.Economy.GetCurrency(CurrencyType.Energy).amount)
				.Parameter("max_fuel", App.Energy.EnergyLimit)
				.Parameter("player_level", MApi.Leveling.GetCurrentLevel());
		}

		#region OtherParameters
		/// <summary>
		/// Each optional parameter wraps one Parameter call with a fixed key, so each key is
		/// spelled in exactly one place.
		/// </summary>
		public static AnalyticsEvent Sensitivity(this AnalyticsEvent analyticsEvent, float sensitivity)
		{
			return analyticsEvent.Parameter("sensitivity", sensitivity);
		}
		public static AnalyticsEvent PrizeSoftCurrency(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("prize_soft_currency", value);
		}

		public static AnalyticsEvent PrizeHardCurrency(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("prize_hard_currency", value);
		}
		
		public static AnalyticsEvent PrizeFuel(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("prize_fuel", value);
		}
		
		public static AnalyticsEvent Exp(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("exp", value);
		}
		
		public static AnalyticsEvent Score(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("score", value);
		}
		
		public static AnalyticsEvent EnemiesScore(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("enemies_score", value);
		}

		public static AnalyticsEvent BonusScore(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("bonus_score", value);
		}
		
		public static AnalyticsEvent ActiveGun(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("active_gun", value);
		}

		public static AnalyticsEvent ActiveArmor(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("active_armor", value);
		}

		public static AnalyticsEvent ActiveMain(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("active_main", value);
		}

		public static AnalyticsEvent ActiveSide(this AnalyticsEvent analyticsEvent, int value)
		{
			return analyticsEvent.Parameter("active_side", value);
		}

		public static AnalyticsEvent Killer(this AnalyticsEvent analyticsEvent, string value)
		{
			return analyticsEvent.Parameter("killer", value);
		}
		#endregion
	}
}
