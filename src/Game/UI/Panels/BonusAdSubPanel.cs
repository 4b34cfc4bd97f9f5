/*
 * Offers a bonus reward for watching a rewarded ad on the summary screen and keeps the player's ad
 * streak counters. Each enable rebuilds the reward views from config and logs the window. A
 * watched ad hides the offer, flies each currency into the balance and moves the summary on. Each
 * disable records whether the reward was claimed. CanBeShown gates the panel on the watched streak
 * and on ad readiness, and skipping the panel feeds a separate block counter.
 */
using System.Collections.Generic;
using System.Linq;
using Core;
using DG.Tweening;
using Game.Core;
using Game.PlayerProfile;
using Game.UI.Configs;
using FenteRa.Api;
using FenteRa.Currencies;
using Shared.Ads;
using UnityEngine;
using UnityEngine.Events;
using Application = Core.Application;

namespace Game.UI.Panels
{
    public class BonusAdSubPanel : SummarySubpanel
    {
        [SerializeField]
        private RewardedButton rewardedButton;
        [SerializeField] 
        private Transform rewardsContainer;
        [SerializeField]
        private BonusAdReward rewardPrefab;
        [SerializeField]
        private GameObject skipButton;
        [SerializeField]
        private SummaryPanel summaryPanel;

        private List<Currency> reward;
        private List<Transform> rewardTransforms;
        /// <summary>
        /// Cleared by InitReward on each enable and set by ClaimReward; OnDisable reads it to
        /// decide which streak grows.
        /// </summary>
        private bool rewardClaimed;
        /// <summary>
        /// Guards OnDisable so the counters and the close event are recorded once per enable.
        /// </summary>
        private bool hasShown;
        private Analytics.ScoreAnalyticsData scoreAnalyticsData;
        private BonusAdRewardsConfig rewardsConfig;

        private void Awake()
        {
            rewardsConfig = MApi.Utils.GetConfig<BonusAdRewardsConfig>();
            // Awake runs in the same frame as the first OnEnable, so the ad's prize is built from
            // the same rewards that InitReward then shows.
            reward = rewardsConfig.GetRewards();
            rewardedButton.SetRewardAction(ClaimReward,
                AnalyticsUtils.GeneratePrizeAnalyticsData(Application.App.Economy, reward),
                Analytics.VideoType.RewardedBonus);
        }

        private void OnEnable()
        {
            // Cached so the close event reports the score as it was when the window opened.
            scoreAnalyticsData = AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager);
            hasShown = true;
            InitReward();
            Analytics.OnBonusWindowShown(AnalyticsUtils.GeneratePrizeAnalyticsData(Application.App.Economy, reward), scoreAnalyticsData);
        }

        private void OnDisable()
        {
            if (!hasShown)
            {
                return;
            }
            if(rewardClaimed)
            {
                // A claim resets the discarded streak and extends the watched one; closing without
                // a claim does the reverse.
                AdsData.GamesInRowWithBonusAdDiscarded = 0;
                AdsData.GamesInRowWithBonusAdWatched++;
            }
            else
            {
                AdsData.GamesInRowWithBonusAdDiscarded++;
                AdsData.GamesInRowWithBonusAdWatched = 0;
            }

            Analytics.OnBonusClose(scoreAnalyticsData);
            hasShown = false;
        }

        private void InitReward()
        {
            // The views of an earlier enable are reused when there are enough of them.
            rewardTransforms ??= new List<Transform>();
            // The rewards are fetched again here and replace the list built in Awake.
            reward = rewardsConfig.GetRewards();
            
            for (int i = 0; i < reward.Count; i++)
            {
                var rewardView = (rewardTransforms.Any() && (rewardTransforms.Count >= reward.Count)) 
                    ? rewardTransforms[i].GetComponent<BonusAdReward>() 
                    : Instantiate(rewardPrefab, rewardsContainer);
                
                rewardView.SetText(reward[i].amount.ToString());
                rewardView.SetImage(reward[i].id);
                // A transform is recorded only for an index past the end of the list, so reused
                // views aren't added twice.
                if (rewardTransforms.Count <= i)
                {
                    rewardTransforms.Add(rewardView.transform);
                }
                rewardView.gameObject.SetActive(true);
            }
            rewardClaimed = false;
        }
        
        private void ClaimReward()
        {
            rewardedButton.gameObject.SetActive(false);
            skipButton.SetActive(false);
            rewardsContainer.gameObject.SetActive(false);

            for (int i = 0; i < reward.Count; i++)
            {
                // A fresh copy is taken each iteration so every callback compares its own index;
                // the shared loop variable would already hold reward.Count when the callbacks run.
                var index = i;
                var currency = reward[index];
                Application.App.UIEffectsManager.SpawnBonusCurrencyEffect(currency.id, currency.amount,
                    rewardTransforms[i].position, () =>
                    {
                        // Each currency is credited only when its effect finishes, and the
                        // callback for the last index schedules the next summary panel 0.75
                        // seconds later.
                        MApi.Economy.AddCurrency(currency.id, currency.amount);
                        if (index == reward.Count - 1)
                        {
                            DOVirtual.DelayedCall(0.75f, () =>
                            {
                                summaryPanel.NextPanel();
                            });
                        }
                    });
            }
            // Set at once rather than when the effects finish, so a disable in between still
            // counts as watched.
            rewardClaimed = true;
            Analytics.OnBonusGranted(
                AnalyticsUtils.GeneratePrizeAnalyticsData(Application.App.Economy, reward), AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager)
                );
        }
        
        public override bool CanBeShown()
        {
            // Returns false once the watched streak reaches MaxBonusAdsInRow or when no rewarded
            // ad is ready; otherwise the base rules decide.
            if (AdsData.GamesInRowWithBonusAdWatched >= MApi.Utils.GetConfig<AdsShowingConfig>().MaxBonusAdsInRow || 
                !RewardedAds.IsAdReady)
            {
                return false;
            }
            return base.CanBeShown();
        }
        
        private void SkipBonusAd()
        {
            AdsData.GamesInRowWithBonusAdBlocked++;
            // Reaching BonusAdsBlockCount clears all three counters. With a count of 3, the third
            // counted skip resets them to 0.
            if (AdsData.GamesInRowWithBonusAdBlocked >= MApi.Utils.GetConfig<AdsShowingConfig>().BonusAdsBlockCount)
            {
                AdsData.GamesInRowWithBonusAdDiscarded = 0;
                AdsData.GamesInRowWithBonusAdWatched = 0;
                AdsData.GamesInRowWithBonusAdBlocked = 0;
            }
        }

        public override void OnPanelSkipped()
        {
            base.OnPanelSkipped();
            SkipBonusAd();
        }

        private static PlayerAdsData AdsData => Application.App.PlayerProfile.PlayerAdsData;
    }
}
