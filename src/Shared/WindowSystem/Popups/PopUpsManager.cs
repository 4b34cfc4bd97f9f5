/*
 * Singleton that owns the game's popups. It shows a blocking popup during rewarded ads and shows
 * the not-enough-currency popup at once. Level-up reward popups and image-text popups are queued
 * as actions. Update runs the next queued action when no queued popup is marked active, and each
 * action shows its popup and sets isPopupActive. Closing the image-text popup also dequeues the
 * next action at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.Utils;
using FenteRa.Leveling.Api;
using HUB.Scripts.Popups;
using UnityEngine;

namespace Shared.WindowSystem.Popups
{
    public class PopUpsManager : Singleton<PopUpsManager>
    {
       [SerializeField] private SimpleImageTextPopup   simpleImageTextPopup   = default;
       [SerializeField] private LevelRewardPopup       levelingRewardPopup    = default;
       [SerializeField] private BlockingPopup          blockingPopup          = default;
       [SerializeField] private NotEnoughCurrencyPopup notEnoughCurrencyPopup = default;
       [SerializeField] private PopupsConfig config = default;
       
       /// <summary>
       /// Each entry is a deferred show call; nothing appears until Update or TryDequeueNextPopup
       /// runs it.
       /// </summary>
       private          Queue<Action> simplePopupQueue = new Queue<Action>();
       /// <summary>
       /// Set by a queued action when its popup opens; while it is true, Update starts no queued
       /// popup.
       /// </summary>
       private          bool          isPopupActive;
    
       public void ShowCantAffordItemPopup()
       {
          notEnoughCurrencyPopup.Activate();
       }
     
       /// <summary>
       /// Example: two calls in one frame enqueue two actions. Update shows the first, and shows
       /// the second only after the first closes and its callback clears the flag.
       /// </summary>
       public void ShowLevelUpRewardPopup(LevelingRewardData rewardData, Action callback = null)
       {
          simplePopupQueue.Enqueue(() =>
          {
             levelingRewardPopup.Activate(()=>
             {
                // Clears the flag before the caller's callback runs, so the next queued popup can
                // start on a following Update.
                OnPopupDeactivated();
                callback?.Invoke();
             });
             levelingRewardPopup.SetRewardData(rewardData);
             isPopupActive = true;
          });
       }
    
       public void ShowBlockingPopup()
       {
          blockingPopup.Activate();
       }
       public void HideBlockingPopup()
       {
          blockingPopup.Deactivate();
       }
    
       private void OnPopupDeactivated()
       {
          isPopupActive = false;
       }
       
       private void EnqueueSimpleImageTextPopup(Sprite sprite, string headerTest, string bodyText, Action onPopupDeactivated = null)
       {
          simplePopupQueue.Enqueue(() =>
          {
             simpleImageTextPopup.SetSprite(sprite);
             simpleImageTextPopup.SetHeaderText(headerTest);
             simpleImageTextPopup.SetText(bodyText);
             simpleImageTextPopup.Activate(onPopupDeactivated);
             isPopupActive = true;
          });
       }
    
       private void Awake()
       {
          Ads.RewardedAds.OnRewardedAdStart += ShowBlockingPopup;
          Ads.RewardedAds.OnRewardedAdEnd += HideBlockingPopup;
          simpleImageTextPopup.OnDeactivated += TryDequeueNextPopup;
       }
       private void OnDestroy()
       {
          Ads.RewardedAds.OnRewardedAdStart -= ShowBlockingPopup;
          Ads.RewardedAds.OnRewardedAdEnd -= HideBlockingPopup;
          if (simpleImageTextPopup != null)
             simpleImageTextPopup.OnDeactivated -= TryDequeueNextPopup;
       }
    
       private void TryDequeueNextPopup()
       {
          // The null-conditional check covers a missing queue, and Any keeps Dequeue from throwing
          // when the queue is empty.
          if (simplePopupQueue?.Any() == true)
          {
             simplePopupQueue.Dequeue()?.Invoke();
          }
       }
       private void Update()
       {
          if (simplePopupQueue.Any() && !isPopupActive)
          {
             simplePopupQueue.Dequeue().Invoke();
          }
       }
    }
}
