/*
 * Shows the sprite at a chosen index of an AnimationData on this object's SpriteRenderer, polling
 * the public index each frame and applying it when it changes.
 */
using UnityEngine;

namespace Game.Animations
{
    public class ManualSpriteAnimation : MonoBehaviour
    {
        public AnimationData animationData;
        public int index;

        private int currentIndex;

        private SpriteRenderer spriteRenderer;

        private SpriteRenderer SpriteRenderer => spriteRenderer != null ? spriteRenderer : spriteRenderer = GetComponent<SpriteRenderer>();

        public void SetIndex(int index)
        {
            // Out-of-range indices are ignored and leave sprite and currentIndex unchanged, so
            // Update tries them again each frame.
            if (index >= 0 && animationData.sprites.Count > index)
            {
                SpriteRenderer.sprite = animationData.sprites[index];
                currentIndex = index;
            }
        }

        public void Refresh()
        {
            // Needed for index 0, which equals the initial currentIndex and so is never applied by
            // Update.
            SetIndex(index);
        }

        private void Update()
        {
            if (index != currentIndex)
                SetIndex(index);
        }
    }
}
