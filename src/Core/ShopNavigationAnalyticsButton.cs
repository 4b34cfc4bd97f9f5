/*
 * When its button is clicked, records PlusSign as the shop window source in Analytics. The
 * listener is added in Awake and removed in OnDestroy.
 */
using Shared.WindowSystem;

namespace Core
{
	public class ShopNavigationAnalyticsButton : ButtonComponent
	{
		private void Awake()
		{
			Button.onClick.AddListener(HandleButtonClicked);
		}

		private void OnDestroy()
		{
			Button.onClick.RemoveListener(HandleButtonClicked);
		}

		private void HandleButtonClicked()
		{
			Analytics.SetShopWndowSource(Analytics.ShopWindowSource.PlusSign);
		}
	}
}
