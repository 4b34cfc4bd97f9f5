using UnityEngine;

namespace Game.Camera.Config
{
    [CreateAssetMenu (fileName = "CameraConfig", menuName = "Gameplay/Config/Camera/CameraConfig")]
    public class CameraConfig : ScriptableObject
    {
        /// <summary>
        /// Values are the visible width in world units, not the orthographic size. The boost zoom
        /// is wider than the normal one.
        /// </summary>
        public float normalZoom = 5f;
        public float boostZoom = 8f;
        public float lerpFactor = 0.5f;
        public float zOffset = -10f;
        public float maxInclination = 1f;
    }
}
