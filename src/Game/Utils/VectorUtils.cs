using UnityEngine;

namespace Game.Utils
{
    public static class VectorUtils
    {
        public static Vector3 SetX(this Vector3 vector, float x)
        {
            vector.x = x;
            return vector;
        }

        public static Vector3 SetY(this Vector3 vector, float y)
        {
            vector.y = y;
            return vector;
        }

        /// <summary>
        /// Replaces the coordinates given and keeps the ones left null.
        /// </summary>
        public static Vector2 Modify(this Vector2 vector, float? x = null, float? y = null)
        {
            return new Vector2(x ?? vector.x, y ?? vector.y);
        }
    }
}
