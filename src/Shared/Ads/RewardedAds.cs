/*
 * Follows the same flow as the interstitial wrapper, but over HAds.Rewarded. The static
 * constructor hooks end and fetch notifications, and TryShowAd fires OnRewardedAdStart and keeps
 * the completion callback. The end handler passes the completed flag to that callback, clears it
 * and republishes readiness. Unlike the interstitial version, OnRewardedAdEnd carries no result,
 * so code deciding whether to grant a reward depends on the callback given to TryShowAd.
 */
using SELNOMEX.Ads.API;
using SELNOMEX.Ads.Implementation;
using UnityEngine.Events;

namespace Shared.Ads
{
    public static class RewardedAds
    {
        public static event UnityAction OnRewardedAdStart;
        public static event UnityAction OnRewardedAdEnd;
        public static event UnityAction<bool> OnAdsStatusChanged;

        private static event UnityAction<bool> _onCompleteCallback;

        public static bool IsAdReady => HAds.Rewarded.IsReady();

        static RewardedAds()
        {
            HAds.Rewarded.OnEnded += OnAdEndedCallback;
            HAds.Rewarded.OnFetched += OnFetched;
        }

        public static string GetAdProvider()
        {
            return HAds.Rewarded.GetAdProviderName();
        }

        public static bool TryShowAd(UnityAction<bool> onComplete = default)
        {
            bool success = HAds.Rewarded.TryShow();

            if (success)
            {
                OnRewardedAdStart?.Invoke();
                _onCompleteCallback = onComplete;
                UpdateAdsStatus();
            }

            return success;
        }

        private static void OnAdEndedCallback(IAdCallbackData adCallbackData)
        {
            OnRewardedAdEnd?.Invoke();
            // Gets true only for AdResult.Completed; any other result reaches the callback as
            // false.
            _onCompleteCallback?.Invoke(adCallbackData.Result == AdResult.Completed);

            // Cleared after the invocation so one show triggers its callback at most once.
            Clean();
            UpdateAdsStatus();
        }

        private static void OnFetched(IAdCallbackData adCallbackData)
        {
            UpdateAdsStatus();
        }

        private static void UpdateAdsStatus()
        {
            OnAdsStatusChanged?.Invoke(HAds.Rewarded.IsReady());
        }

        private static void Clean()
        {
            _onCompleteCallback = null;
        }
    }
}
