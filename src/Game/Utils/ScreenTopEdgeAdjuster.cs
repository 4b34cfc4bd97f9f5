/*
 * Keeps the object at the camera controller's top-of-screen world position, moving it each time
 * the camera size changes. It does not move before the first such change. OnDestroy unsubscribes
 * only when both the gameplay core instance and its camera controller are still reachable.
 */
using Game.Core;
using UnityEngine;

namespace Game.Utils
{
    public class ScreenTopEdgeAdjuster : MonoBehaviour
    {
        private void Awake()
        {
            GameplayCore.CameraController.onCameraSizeChanged += OnCameraChanged;
        }

        private void OnCameraChanged(UnityEngine.Camera camera)
        {
            transform.position = GameplayCore.CameraController.TopScreenWorldPosition;
        }

        private void OnDestroy()
        {
            if (Singleton<GameplayCore>.Instance == null || GameplayCore.CameraController == null) return;
            
            GameplayCore.CameraController.onCameraSizeChanged -= OnCameraChanged;
        }
    }
}
