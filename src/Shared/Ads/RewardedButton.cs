/*
 * Turns a UI Button into a rewarded-ad trigger. A click asks RewardedAds to show an ad. The
 * completion callback then records analytics, runs the reward listeners registered through
 * SetRewardAction and can hide the button. The button follows ad readiness through
 * RewardedAds.OnAdsStatusChanged from Awake until OnDestroy, and refreshes again on every
 * OnEnable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Shared.Ads
{
    [RequireComponent(typeof(Button))]
    public class RewardedButton : MonoBehaviour
    {
        /// <summary>
        /// Starts as an empty delegate, and each SetRewardAction call adds another listener rather
        /// than replacing the earlier one.
        /// </summary>
        private event UnityAction OnRewardedCompleted = delegate { };

        private Button button;

        [SerializeField] private bool deactivateIfAdNotReady;
        [SerializeField] private bool deactivateOnComplete = true;

        private Core.Analytics.PrizeAnalyticsData prizeAnalytics;
        private Core.Analytics.VideoType adType;

        public Func<bool> AvailabilityCallback { get; set; } = () => true;
        
        /// <summary>
        /// Fetches the required Button lazily and caches it, so members called before Awake still
        /// find it.
        /// </summary>
        private Button Button => button != null ? button : button = GetComponent<Button>();

        private void Awake()
        {
            Button.onClick.AddListener(RewardedButtonClickedCallback);

            RewardedAds.OnAdsStatusChanged += SetStatus;
        }

        private void OnEnable()
        {
            SetStatus(RewardedAds.IsAdReady);
        }

        private void SetStatus(bool isAdReady)
        {
            // With deactivateIfAdNotReady, the whole object is shown only when an ad is ready and
            // AvailabilityCallback agrees; otherwise the button stays visible and only its
            // interactable flag follows readiness.
            if (deactivateIfAdNotReady)
            {
                Button.gameObject.SetActive(isAdReady && AvailabilityCallback());
            }
            else
            {
                Button.interactable = isAdReady;
            }
        }

        public void SetRewardAction(UnityAction callback, Core.Analytics.PrizeAnalyticsData prize, Core.Analytics.VideoType videoType)
        {
            OnRewardedCompleted += callback;
            prizeAnalytics = prize;
            adType = videoType;
        }

        public void SetOnClickAction(UnityAction callback)
        {
            Button.onClick.AddListener(callback);
        }

        private void RewardedButtonClickedCallback()
        {
            bool isAdAvailable = RewardedAds.TryShowAd(OnCompleteCallback);
            SetStatus(!isAdAvailable);

            if (isAdAvailable)
            {
                // Analytics uses the prize and video type from the most recent SetRewardAction
                // call.
                Core.Analytics.VideoStarted(RewardedAds.GetAdProvider(), adType, prizeAnalytics);
            }
        }

        private void OnCompleteCallback(bool isCompleted)
        {
            if (isCompleted)
            {
                Core.Analytics.VideoFinished(RewardedAds.GetAdProvider(), adType, prizeAnalytics);
                Debug.Log("Rewarded completed");
                OnRewardedCompleted?.Invoke();

                // The button is hidden only after a completed ad; a skipped one leaves it in
                // place.
                if (deactivateOnComplete)
                {
                    Button.gameObject.SetActive(false);
                }
            }
            else
            {
                Core.Analytics.VideoSkipped(RewardedAds.GetAdProvider(), adType, prizeAnalytics);
                Debug.Log("Rewarded not completed");
            }
        }

        private void OnDestroy()
        {
            Button.onClick.RemoveAllListeners();

            // The static event would otherwise keep calling SetStatus on this destroyed component.
            RewardedAds.OnAdsStatusChanged -= SetStatus;

            OnRewardedCompleted = default;
        }
    }
}
