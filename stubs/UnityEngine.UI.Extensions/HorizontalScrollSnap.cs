// Stand-in for Unity UI Extensions' HorizontalScrollSnap (UnityEngine.UI.Extensions): pages are the children of
// Content (or of its own transform), the page changes at once and fires OnSelectionPageChangedEvent; no scrolling.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        [Serializable]
        public class SelectionPageChangedEvent : UnityEvent<int>
        {
        }

        public Transform Content;
        public Transform Pagination;
        public SelectionPageChangedEvent OnSelectionPageChangedEvent = new SelectionPageChangedEvent();
        public int _currentPage;

        // Setting it moves to that page at once, without events (GaragePanel sets it on enable).
        public int StartingScreen
        {
            set { _currentPage = value; }
        }

        public int CurrentPage => _currentPage;

        private Transform Pages => Content != null ? Content : transform;

        public Transform CurrentPageObject()
        {
            return Pages.GetChild(_currentPage);
        }

        public void GoToScreen(int screenIndex)
        {
            if (screenIndex < 0 || screenIndex >= Pages.childCount || screenIndex == _currentPage)
            {
                return;
            }
            _currentPage = screenIndex;
            OnSelectionPageChangedEvent.Invoke(screenIndex);
        }

        public void NextScreen()
        {
            GoToScreen(_currentPage + 1);
        }

        public void PreviousScreen()
        {
            GoToScreen(_currentPage - 1);
        }

        // The pagination toggles show the current page.
        private void Update()
        {
            if (Pagination == null)
            {
                return;
            }
            for (int i = 0; i < Pagination.childCount; i++)
            {
                var toggle = Pagination.GetChild(i).GetComponent<Toggle>();
                if (toggle != null)
                {
                    toggle.isOn = i == _currentPage;
                }
            }
        }
    }
}
