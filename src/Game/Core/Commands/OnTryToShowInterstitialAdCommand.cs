/*
 * Shows an interstitial ad only after enough bonus ads have been discarded in a row; otherwise
 * onComplete runs at once. When an ad is shown, onComplete waits for the ad's callback.
 */
using System;
using Core.Application;
using Game.UI.Configs;
using FenteRa.Api;
using Shared.Ads;
using UnityEngine.Events;
using Game.Utils.Commands;

namespace Game.Core.Commands
{
    public struct OnTryToShowInterstitialAdCommand : ICommand
    {
        public Action onComplete;

        public OnTryToShowInterstitialAdCommand(Action onComplete = null)
        {
            this.onComplete = onComplete;
        }

        public void Execute()
        {
            // The && short-circuits, so the ad is tried only past the threshold; with a threshold
            // of 3 and a count of 2, onComplete runs immediately.
            if (CheckShouldShowAd() && TryShowInterstitialAd())
            {
                return;
            }

            CallOnCompleteAction();
        }

        private void OnAdComplete(bool isSuccess)
        {
            if (isSuccess)
            {
                // Only a successful ad resets the count, so a failed ad leaves it at the threshold
                // and the next call tries again.
                App.PlayerProfile.PlayerAdsData.GamesInRowWithBonusAdDiscarded = 0;
            }

            CallOnCompleteAction();
        }

        private bool CheckShouldShowAd()
        {
            AdsShowingConfig config = MApi.Utils.GetConfig<AdsShowingConfig>();
            return App.PlayerProfile.PlayerAdsData.GamesInRowWithBonusAdDiscarded >= config.DisabledBonusAdsInRowToForceAd;
        }

        private bool TryShowInterstitialAd()
        {
            return InterstitialAds.IsAdReady && InterstitialAds.TryShowAd(OnAdComplete);
        }

        private void CallOnCompleteAction()
        {
            onComplete?.Invoke();
        }
    }
}
