/*
 * Reports interstitial ad starts and ends to Analytics while enabled. It subscribes to the static
 * InterstitialAds events in OnEnable and removes the same handlers in OnDisable. Each report
 * passes a newly constructed PrizeAnalyticsData with no fields set.
 */
using UnityEngine;
using Shared.Ads;

namespace Core
{
	public class InterstitialAnalytics : MonoBehaviour
	{
		private void OnEnable()
		{
			InterstitialAds.OnInterstitialAdStart += OnInterstitialStart;
			
			InterstitialAds.OnInterstitialAdEnd += OnInterstitialAnalyticsFinished;
		}

		private void OnInterstitialStart()
		{
			var analyticsData = new Analytics.PrizeAnalyticsData();
			Analytics.VideoStarted(InterstitialAds.GetAdProviderName(), Analytics.VideoType.Interstitial, analyticsData);
		}
		
		private void OnInterstitialAnalyticsFinished(bool isCompleted)
		{
			var analyticsData = new Analytics.PrizeAnalyticsData();
			// A completed ad is reported as finished, and any other end is reported as skipped.
			if (isCompleted)
			{
				Analytics.VideoFinished(InterstitialAds.GetAdProviderName(), Analytics.VideoType.Interstitial, analyticsData);
			}
			else
			{
				Analytics.VideoSkipped(InterstitialAds.GetAdProviderName(), Analytics.VideoType.Interstitial, analyticsData);
			}
		}

		private void OnDisable()
		{
			InterstitialAds.OnInterstitialAdStart -= OnInterstitialStart;
			
			InterstitialAds.OnInterstitialAdEnd -= OnInterstitialAnalyticsFinished;
		}
	}
}
