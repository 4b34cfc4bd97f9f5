/*
 * Each time the object is enabled, or when ForceRefresh runs from the inspector context menu,
 * picks an entry from the database and applies its texture, anchored position and size. The
 * RawImage and RectTransform fall back to components on this object when they are not assigned.
 */
using Core.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace Shared.Helpers.RandomRawImages
{
    public class RandomRawImage : MonoBehaviour
    {
        [SerializeField] private RawImage image = default;
        private RawImage Image => image == null ? image = GetComponent<RawImage>() : image;
        [SerializeField] private RectTransform rect = default;
        private RectTransform Rect => rect == null ? rect = GetComponent<RectTransform>() : rect;

        [SerializeField] private RawImagesDatabase database = default;

        [ContextMenu("ForceRefresh")]
        public void ForceRefresh()
        {
            Refresh();
        }
        
        private void OnEnable()
        {
            Refresh();
        }

        private void Refresh()
        {
            var chosen = database.images.PickRandom();
            Image.texture = chosen.texture;
            Rect.anchoredPosition = chosen.positioning;
            Rect.sizeDelta = chosen.size;
        }
    }
}
