using UnityEngine;

namespace Game.Items.Api
{
    /// <summary>
    /// A tier's icon and where it sits in its slot.
    /// </summary>
    [System.Serializable]
    public class TierIconPreset
    {
        public Sprite icon;
        public Vector2 position;
        public float scale = 1f;
    }
}
