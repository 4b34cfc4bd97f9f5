/*
 * Copies another RectTransform's world position onto this one every frame.
 */
using UnityEngine;

namespace Game.Utils
{
    public class RectFollower : MonoBehaviour
    {
        [SerializeField] private RectTransform rectToFollow;

        private RectTransform rect;
        /// <summary>
        /// Fetches this object's RectTransform once and reuses it, fetching again only if the
        /// cached reference is null or destroyed.
        /// </summary>
        public RectTransform Rect => rect ? rect : rect = GetComponent<RectTransform>();

        private void Update()
        {
            Rect.position = rectToFollow.position;
        }
    }
}
