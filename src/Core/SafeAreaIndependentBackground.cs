/*
 * Moves this background's edges from its own anchors to CanvasHelper's anchors. This happens once
 * in Start and only if CanvasHelper is initialized. Rect caches the RectTransform on first access.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
	public class SafeAreaIndependentBackground : MonoBehaviour
	{
		private RectTransform rect;

		public RectTransform Rect
		{
			get
			{
				if (rect == null)
				{
					rect = GetComponent<RectTransform>();
				}

				return rect;
			}
		}

		private void Start()
		{
			if (CanvasHelper.IsInitialized)
			{
				var canvasScaler = GetComponentInParent<CanvasScaler>();

				Rect.offsetMin = GetOffset(Rect.anchorMin, CanvasHelper.AnchorMin, canvasScaler);
				Rect.offsetMax = GetOffset(Rect.anchorMax, CanvasHelper.AnchorMax, canvasScaler);
			}
		}

		private Vector2 GetOffset(Vector2 currentAnchor, Vector2 scaledAnchor, CanvasScaler scaler)
		{
			// Multiplies the anchor difference by the scaler's reference resolution: a reference
			// height of 1920, an own anchor y of 0 and a CanvasHelper y of 0.05 give an offset y
			// of -96.
			return new Vector2(scaler.referenceResolution.x * (currentAnchor.x - scaledAnchor.x),
				scaler.referenceResolution.y * (currentAnchor.y - scaledAnchor.y));
		}
	}
}
