/*
 * Wraps HAds.Interstitial in static events. The static constructor subscribes once to its end and
 * fetch notifications. TryShowAd starts a show and stores the caller's completion callback. The
 * end handler then reports whether the ad completed, first to OnInterstitialAdEnd and then to that
 * stored callback, before clearing it. OnAdsStatusChanged carries the current readiness after each
 * successful show, each fetch and each end.
 */
using SELNOMEX.Ads.API;
using SELNOMEX.Ads.Implementation;
using UnityEngine.Events;

namespace Shared.Ads
{
    public static class InterstitialAds
    {
        public static event UnityAction OnInterstitialAdStart;
        public static event UnityAction<bool> OnInterstitialAdEnd;
        public static event UnityAction<bool> OnAdsStatusChanged;

        /// <summary>
        /// Holds only the callback of the latest successful show; a later successful TryShowAd
        /// replaces it.
        /// </summary>
        private static event UnityAction<bool> _onCompleteCallback;

        public static bool IsAdReady => HAds.Interstitial.IsReady();

        static InterstitialAds()
        {
            HAds.Interstitial.OnEnded += OnAdEndedCallback;
            HAds.Interstitial.OnFetched += OnFetched;
        }

        public static string GetAdProviderName()
        {
            return HAds.Interstitial.GetAdProviderName();
        }

        public static bool TryShowAd(UnityAction<bool> onComplete = default)
        {
            bool success = HAds.Interstitial.TryShow();

            if (success)
            {
                OnInterstitialAdStart?.Invoke();
                _onCompleteCallback = onComplete;
                UpdateAdsStatus();
            }

            return success;
        }

        private static void OnAdEndedCallback(IAdCallbackData adCallbackData)
        {
            // True only for AdResult.Completed; every other result is passed on as false.
            OnInterstitialAdEnd?.Invoke(adCallbackData.Result == AdResult.Completed);
            _onCompleteCallback?.Invoke(adCallbackData.Result == AdResult.Completed);

            // Cleared after both invocations so the callback runs at most once per show.
            Clean();
            UpdateAdsStatus();
        }

        private static void OnFetched(IAdCallbackData adCallbackData)
        {
            UpdateAdsStatus();
        }

        private static void UpdateAdsStatus()
        {
            OnAdsStatusChanged?.Invoke(HAds.Interstitial.IsReady());
        }

        private static void Clean()
        {
            _onCompleteCallback = null;
        }
    }
}
