/*
 * Maps shop purchase signals from the injected SignalBus to Analytics events, each carrying a
 * product id and a price in cents and attributed to the shop window. Failures split into cancelled
 * or failed. Successes split into restore or buy by transaction type, and restores split further
 * by runtime platform. Subscriptions are added in Start and removed in OnDestroy.
 */
using FenteRa.Shop.Signals;
using SELNOMEX.Purchases.API.Data;
using Core.Application;
using UnityEngine;
using Zenject;

namespace Core
{
	public class PurchaseAnalytics : MonoBehaviour
	{
		[Inject] private SignalBus signalBus;

		private void Start()
		{
			signalBus.Subscribe<OnPurchaseFailureSignal>(OnPurchaseFailure);
			signalBus.Subscribe<OnPurchaseInitSignal>(OnPurchaseInit);
			signalBus.Subscribe<OnPurchaseSuccessSignal>(OnPurchaseSuccess);
			signalBus.Subscribe<OnRestoreFailureSignal>(OnRestoreFailure);
		}

		private void OnPurchaseFailure(OnPurchaseFailureSignal signal)
		{
			// Only a user cancellation counts as cancelled, and every other failure type is logged
			// as failed.
			if (signal.failureType == PurchaseFailureType.UserCancelled)
			{
				Analytics.IapCancelled(signal.productInfo.ProductId, signal.productInfo.PriceInCents, Analytics.PurchaseWindow.Shop);
			}
			else
			{
				Analytics.IapFailed(signal.productInfo.ProductId, signal.productInfo.PriceInCents, Analytics.PurchaseWindow.Shop);
			}
		}

		private void OnPurchaseInit(OnPurchaseInitSignal signal)
		{
			Analytics.IapAttempt(signal.productInfo.ProductId, signal.productInfo.PriceInCents, Analytics.PurchaseWindow.Shop);
		}

		private void OnPurchaseSuccess(OnPurchaseSuccessSignal signal)
		{
			// Transaction types other than Restore and Buy produce no event.
			if (signal.transactionType == TransactionType.Restore)
			{
				OnRestoreSuccess(signal);
			}
			else if (signal.transactionType == TransactionType.Buy)
			{
				OnBuySuccess(signal);
			}
		}

		private static void OnRestoreSuccess(OnPurchaseSuccessSignal signal)
		{
			// A restore on a platform other than Android or iPhone logs nothing.
			if (UnityEngine.Application.platform == RuntimePlatform.Android)
			{
				Analytics.GpRestoreCompleted(signal.productInfo.ProductId, signal.productInfo.PriceInCents);
			}
			else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Analytics.IosRestoreCompleted(signal.productInfo.ProductId, signal.productInfo.PriceInCents);
				// Only iOS restores set this profile flag.
				App.PlayerProfile.AnalyticsData.IsPurchaseRestoredIos = true;
			}
		}

		private static void OnBuySuccess(OnPurchaseSuccessSignal signal)
		{
			Analytics.IapCompleted(signal.productInfo.ProductId, signal.productInfo.PriceInCents,
				Analytics.PurchaseWindow.Shop);
			// A buy also triggers a second, separate purchase event that carries only the price in
			// cents.
			Analytics.AppsFlyerPurchase(signal.productInfo.PriceInCents);
		}

		private void OnRestoreFailure(OnRestoreFailureSignal signal)
		{
			// Every restore failure is logged with the iOS event, regardless of platform.
			Analytics.IosRestoreFailed();
		}

		private void OnDestroy()
		{
			signalBus.Unsubscribe<OnPurchaseFailureSignal>(OnPurchaseFailure);
			signalBus.Unsubscribe<OnPurchaseInitSignal>(OnPurchaseInit);
			signalBus.Unsubscribe<OnPurchaseSuccessSignal>(OnPurchaseSuccess);
			signalBus.Unsubscribe<OnRestoreFailureSignal>(OnRestoreFailure);
		}
	}
}
