/*
 * Sets a tier icon's sprite and applies a preset's anchored position and uniform scale to the
 * icon's RectTransform.
 */
using Game.Items.Api;
using UnityEngine;
using UnityEngine.UI;

namespace HUB.Scripts
{
    /// <summary>
    /// Shows a tier's icon.
    /// </summary>
    public class UITierSlot : MonoBehaviour
    {
        [SerializeField] private Image icon;

        public void Set(Sprite sprite)
        {
            icon.sprite = sprite;
        }

        public void SetPositioning(TierIconPreset preset)
        {
            var rect = icon.GetComponent<RectTransform>();
            rect.anchoredPosition = preset.position;
            // Example: a scale of 1.5 gives (1.5, 1.5, 1.5).
            rect.localScale = Vector3.one * preset.scale;
        }
    }
}
