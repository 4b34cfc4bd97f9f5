/*
 * Base for shop slot widgets. It connects a button to the OnClick hook and fills whichever title,
 * price, description and image fields are assigned.
 */
using HUB.Scripts.Widgets.SpriteTexts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Shop.UI.Slots
{
    public abstract class UIBaseShopSlot : MonoBehaviour
    {
        [SerializeField] protected TextMeshProUGUI txtTitle;
        [SerializeField] protected CurrencyTextWithSprite txtPrice;
        [SerializeField] protected TextMeshProUGUI txtDescription;
        [SerializeField] protected Image bgSprite;
        [SerializeField] protected Button button;

        private void Awake()
        {
            // Falls back to a Button on the same object; if there is none there either, no click
            // handler is added.
            if (button == null)
            {
                button = GetComponent<Button>();
            }

            button?.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            button?.onClick.RemoveListener(OnClick);
        }

        /// <summary>
        /// Unassigned fields are skipped, so a slot prefab can leave any of them out. Omitted
        /// arguments blank the texts and clear the image.
        /// </summary>
        protected void Setup(string title = "", string price = "", Sprite graphic = null, string description = "")
        {
            if (txtTitle != null)
            {
                txtTitle.text = title;
            }

            if (txtPrice != null)
            {
                txtPrice.SetTextValue(price);
            }

            if (txtDescription != null)
            {
                txtDescription.text = description;
            }

            if (bgSprite != null)
            {
                bgSprite.sprite = graphic;
            }
        }

        /// <summary>
        /// Empty hook that subclasses override to react to the slot's button.
        /// </summary>
        protected virtual void OnClick()
        {
        }
    }
}
