/*
 * Sets the sprite on this object's required Image from an id looked up in a sprite database,
 * applying the serialized id on Awake. A null or empty id clears the sprite, and the Image is
 * disabled whenever it has no sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shared.Helpers.IconManager
{
    [RequireComponent(typeof(Image))]
    public class SpriteSetter : MonoBehaviour
    {
        [SerializeField] private string      id       = default;
        [SerializeField] private SpritesDatabase database = default;
        private                  Image       image;
        public Image Image => image == null ? image = GetComponent<Image>() : image;

        private void Awake()
        {
            Set(id);
        }

        public void Set(string spriteID)
        {
            if (string.IsNullOrEmpty(spriteID))
            {
                Set((Sprite)null);
                return;
            }
            
            // An id the database cannot resolve, or a missing database, leaves both the current
            // sprite and the stored id unchanged.
            if(database == null || !database.TryGetSprite(spriteID,out var sprite))
                return;
         
            id = spriteID;
            Set(sprite);
        }

        public void Set(Sprite sprite)
        {
            Image.sprite = sprite;
            Image.enabled = sprite != null;
        }
    }
}
