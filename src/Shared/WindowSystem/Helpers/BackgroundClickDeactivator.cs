/*
 * Deactivates the UIElement when the Button is clicked, using the inspector references or
 * components on the same object as fallbacks. The listener is added in Awake and removed in
 * OnDestroy; if no Button is found, nothing is subscribed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shared.WindowSystem.Helpers
{
    [RequireComponent(typeof(UIElement))]
    public class BackgroundClickDeactivator : MonoBehaviour
    {
        [SerializeField] private Button button = default;
        [SerializeField] private UIElement uiElement = default;

        private void Awake()
        {
            if(button == null) button = GetComponent<Button>();
            if (uiElement == null) uiElement = GetComponent<UIElement>();
            if (button != null)
            {
                button.onClick.AddListener(DeactivateOnClick);
            }
        }
        
        private void OnDestroy()
        {
            if (button != null)
            {
                button.onClick.RemoveListener(DeactivateOnClick);
            }
        }

        private void DeactivateOnClick()
        {
            uiElement.Deactivate();
        }
    }
}
