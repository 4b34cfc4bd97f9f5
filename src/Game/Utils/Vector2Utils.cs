using UnityEngine;

namespace Game.Utils
{
    public static class Vector2Utils
    {
        /// <summary>
        /// Replaces the coordinates given and keeps the ones left null.
        /// </summary>
        public static Vector2 Modify(this Vector2 vector, float? x = null, float? y = null)
        {
            return new Vector2(x ?? vector.x, y ?? vector.y);
        }
    }
}
