/*
 * Shows one of two images to match a Toggle's state. Awake applies the current state once and then
 * follows every value change, and OnDestroy removes the listener again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Widgets
{
    public class OptionsToggleView : MonoBehaviour
    {
        [SerializeField] private GameObject activeImage;
        [SerializeField] private GameObject deactiveImage;
        [SerializeField] private Toggle toggle;

        private void Awake()
        {
            Activate(toggle.isOn);
            toggle.onValueChanged.AddListener(Activate);
        }

        private void OnDestroy()
        {
            toggle.onValueChanged.RemoveListener(Activate);
        }

        /// <summary>
        /// Shows the active image and hides the other one, or the reverse when isActive is false.
        /// </summary>
        public void Activate(bool isActive)
        {
            activeImage.SetActive(isActive);
            deactiveImage.SetActive(!isActive);
        }
    }
}
