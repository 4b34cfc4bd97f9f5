/*
 * A PopUp with an optional image and a body text. Setting the sprite or the text hides the image's
 * GameObject when it has no sprite, so the text shows alone.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Shared.WindowSystem.Popups
{
    public class SimpleImageTextPopup : PopUp
    {
        [SerializeField] private Image image = default;
        [SerializeField] private TextMeshProUGUI textField = default;
        
        public Image Image => image;
        public TextMeshProUGUI TextField => textField;

        public void SetText(string text)
        {
            TextField.text = text;
            // The sprite is checked again here, so the image stays hidden if text is set after the
            // sprite was cleared.
            image?.gameObject.SetActive(image.sprite != null);
        }
        
        public void SetSprite(Sprite sprite)
        {
            if (image != null)
            {
                image.sprite = sprite;
                image.gameObject.SetActive(sprite != null);
            }
        }
    }
}
