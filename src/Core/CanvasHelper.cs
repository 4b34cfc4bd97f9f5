using UnityEngine;

namespace Core
{
	/// <summary>
	/// The screen's safe area as canvas anchors, e.g. a 1080 px wide screen with a safe area from
	/// x 54 gives AnchorMin.x 0.05.
	/// </summary>
	public static class CanvasHelper
	{
		public static bool IsInitialized => Screen.width > 0 && Screen.height > 0;

		public static Vector2 AnchorMin =>
			new Vector2(Screen.safeArea.x / Screen.width, Screen.safeArea.y / Screen.height);

		public static Vector2 AnchorMax =>
			new Vector2((Screen.safeArea.x + Screen.safeArea.width) / Screen.width,
				(Screen.safeArea.y + Screen.safeArea.height) / Screen.height);
	}
}
