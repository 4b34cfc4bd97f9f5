/*
 * Menu button for one page of the scroll snap, matched to the page by its sibling index. Clicking
 * it scrolls to that page. Each page change switches it between an active and an inactive look: it
 * swaps content, sets whether it can be clicked and uses DOTween to animate its layout size, icon
 * size and icon height. Awake records the icon's starting size and Y so later changes can animate
 * back to them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace HUB.Scripts.Panels.MainMenu
{
    public class ScrollNavigationButton : MonoBehaviour
    {
        [SerializeField] private HorizontalScrollSnap scrollSnap;
        [SerializeField] private LayoutElement layoutElement;
        [SerializeField] private Button button;
        [SerializeField] private GameObject activeContent;
        [SerializeField] private GameObject inactiveContent;
        [SerializeField] private RectTransform iconRect;

        [SerializeField] private int activeWidth;
        [SerializeField] private int activeHeight;
        [SerializeField] private int inactiveWidth;
        [SerializeField] private int inactiveHeight;
        [SerializeField] private float activePositionYChange;
        [SerializeField] private float iconChangeFactor = 1.5f;


        private Vector2 iconDefaultSize;
        private float defaultPositionY;

        private void Awake()
        {
            // Awake runs before OnEnable, so these defaults are captured before the first
            // animation changes the icon.
            iconDefaultSize = iconRect.sizeDelta;
            defaultPositionY = iconRect.anchoredPosition.y;
        }

        private void OnEnable()
        {
            scrollSnap.OnSelectionPageChangedEvent.AddListener(OnPageChanged);
            // Applies the current page at once, so a button enabled mid-scroll shows the right
            // look straight away.
            OnPageChanged(scrollSnap.CurrentPage);
        }

        private void OnDisable()
        {
            scrollSnap.OnSelectionPageChangedEvent.RemoveListener(OnPageChanged);
        }

        public void OnClick()
        {
            scrollSnap.GoToScreen(transform.GetSiblingIndex());
        }

        public void OnPageChanged(int index)
        {
            var thisIndex = transform.GetSiblingIndex();
            bool isActive = index == thisIndex;

            activeContent.SetActive(isActive);
            inactiveContent.SetActive(!isActive);

            // The active button can't be clicked, since its page is already shown.
            button.interactable = !isActive;
            
            var newWidth = isActive ? activeWidth : inactiveWidth;
            var newHeight = isActive ? activeHeight : inactiveHeight;
            
            // Background Size
            DOVirtual.Float(layoutElement.preferredWidth, newWidth, 0.5f, value =>
                {
                    // Runs on each frame of the 0.5 s tween. The tween starts from the current
                    // width, so a change made during an earlier tween carries on from the size at
                    // that moment, and OutBack briefly overshoots the target before settling.
                    layoutElement.preferredWidth = value;
                })
                .SetEase(Ease.OutBack);

            DOVirtual.Float(layoutElement.preferredHeight, newHeight, 0.5f, value =>
                {
                    layoutElement.preferredHeight = value;
                })
                .SetEase(Ease.OutBack);

            // Image Size and Position

            var newIconWidth = isActive ? iconDefaultSize.x * iconChangeFactor : iconDefaultSize.x;
            // An active icon grows by iconChangeFactor on both axes; for example, a 100 by 80 icon
            // at factor 1.5 becomes 150 by 120.
            var newIconHeight = isActive ? iconDefaultSize.y * iconChangeFactor : iconDefaultSize.y;
            // activePositionYChange is used as the absolute anchored Y, not as an offset from the
            // default.
            var newIconPositionY = isActive ? activePositionYChange : defaultPositionY;

            var duration = 0.3f;

            DOVirtual.Float(iconRect.sizeDelta.x, newIconWidth, duration, value =>
                {
                    // Only x is replaced, on a fresh copy of sizeDelta, so the value set by the
                    // parallel height tween is kept.
                    var newSize = iconRect.sizeDelta;
                    newSize.x = value;
                    iconRect.sizeDelta = newSize;
                })
                .SetEase(Ease.OutBack);

            DOVirtual.Float(iconRect.sizeDelta.y, newIconHeight, duration, value =>
                {
                    var newSize = iconRect.sizeDelta;
                    newSize.y = value;
                    iconRect.sizeDelta = newSize;
                })
                .SetEase(Ease.OutBack);

            DOVirtual.Float(iconRect.anchoredPosition.y, newIconPositionY, duration, value =>
                {
                    var newPosition = iconRect.anchoredPosition;
                    newPosition.y = value;
                    iconRect.anchoredPosition = newPosition;
                })
                .SetEase(Ease.OutBack);
        }
    }
}
