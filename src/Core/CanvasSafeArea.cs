/*
 * In debug builds only, this shifts the UI element by the screen strip above the safe area,
 * converted to canvas units. In other builds the component removes itself.
 */
using Game.Utils;
using UnityEngine;

namespace Core
{
	public class CanvasSafeArea : MonoBehaviour
	{
		private const float SHIFT_VALUE = -50f;

		private void Start()
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				Init();
				return;
			}

			Destroy(this);
		}

		private void Init()
		{
			float canvasScaleFactor =
				GetComponentInParent<Canvas>().GetComponent<RectTransform>().rect.height / Screen.height;
			// This is the screen height minus the safe area's top edge, in Unity's bottom-left
			// pixel coordinates. For example, an inset of 132 at scale 0.788 gives 104 - 50 = 54,
			// so y becomes -54.
			float bottomSafeAreaHeight = Screen.height - Screen.safeArea.y - Screen.safeArea.height;
			if (bottomSafeAreaHeight > 0)
			{
				var safeAreaHeight = bottomSafeAreaHeight * canvasScaleFactor + SHIFT_VALUE;
				MoveBarToSafeArea(safeAreaHeight);
			}
		}

		private void MoveBarToSafeArea(float safeAreaHeight)
		{
			RectTransform rect = GetComponent<RectTransform>();
			rect.anchoredPosition = rect.anchoredPosition.Modify(null, -safeAreaHeight);
		}
	}
}
