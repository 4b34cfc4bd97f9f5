/*
 * Abstract base for how a UI element appears and disappears: subclasses implement Show and Hide,
 * Enable chooses between them, and a pointer press on the object raises OnTapped.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Shared.WindowSystem.Views
{
    public abstract class View : MonoBehaviour, IPointerDownHandler
    {
        public UnityAction OnShown;
        public UnityAction OnHidden;
        public UnityAction OnTapped;

        public abstract void Show();
        public abstract void Hide();

        public void Enable(bool isEnabled)
        {
            if (isEnabled) Show();
            else Hide();
        }

        public void OnPointerDown(PointerEventData eventData) => OnTapped?.Invoke();
    }
}
