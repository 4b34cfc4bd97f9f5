/*
 * Options panel that sets up the more-games and iOS restore-purchases buttons. Awake shows the
 * restore button only on an iPhone player with purchases initialised and logs an error in iOS
 * debug builds where they are not. It also adds both click handlers, which OnDestroy removes. Each
 * click logs an analytics event first.
 */
using SELNOMEX.Purchases.API;
using Shared.WindowSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace HUB.Scripts.Panels
{
    using Core;

    public class OptionsPanel : PanelBase
    {
        private const string MORE_GAMES_LINK = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID";

        [SerializeField] private Button moreGamesButton;
        [SerializeField] private Button RestoreIOSButton;

        protected override void Awake()
        {
            base.Awake();

            bool isIos = Application.platform == RuntimePlatform.IPhonePlayer;
            bool purchasesInitialized = HPurchases.IsInitialized;

            // On other platforms and in release builds, missing initialisation is not logged and
            // the restore button just stays hidden.
            if (isIos && !purchasesInitialized && Debug.isDebugBuild)
            {
                Debug.LogError("[Options panel] Purchases are not initialised. Check configuration");
            }

            RestoreIOSButton.gameObject.SetActive(isIos && purchasesInitialized);
            RestoreIOSButton.onClick.AddListener(OnRestoreIOSButtonClickedHandler);
            moreGamesButton.onClick.AddListener(OnMoreGamesClickedHandler);
        }

        private void OnDestroy()
        {
            RestoreIOSButton.onClick.RemoveListener(OnRestoreIOSButtonClickedHandler);
            moreGamesButton.onClick.RemoveListener(OnMoreGamesClickedHandler);
        }

        private void OnMoreGamesClickedHandler()
        {
            Analytics.MoreGamesClick();
            Application.OpenURL(MORE_GAMES_LINK);
        }

        private void OnRestoreIOSButtonClickedHandler()
        {
            Analytics.IosRestoreClick();

            // The restore itself is left to HPurchases, and no result is handled here.
            HPurchases.RestorePurchases();
        }
    }
}
