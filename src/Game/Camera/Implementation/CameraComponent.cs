/*
 * Drives an orthographic camera: it sets the camera size from the Nitro boost state, follows a
 * target horizontally each frame inside the track boundary, and publishes the world positions of
 * the top and bottom screen centers whenever the size changes. Awake caches the camera and places
 * it at once. Update then eases toward the clamped target, while the height stays the one captured
 * at start.
 */
namespace Game.Camera.Implementation
{
    using UnityEngine;
    using DG.Tweening;
    using Game.Core;
    using Sirenix.OdinInspector;
    using Config;
    using Boosts;

    [RequireComponent (typeof (UnityEngine.Camera))]
    public class CameraComponent : MonoBehaviour
    {
        #region INSPECTOR

        public event UnityEngine.Events.UnityAction<UnityEngine.Camera> onCameraSizeChanged;
        public Vector3 TopScreenWorldPosition;
        public Vector3 BottomScreenWorldPosition;

        [SerializeField]
        private CameraConfig config;
        [SerializeField]
        private Transform objToFollow;

        [BoxGroup ("Zoom Animation", showLabel: true)]
        [SerializeField]
        private float animDuration;
        [BoxGroup ("Zoom Animation", showLabel: true)]
        [SerializeField]
        private Ease animEase;

        private UnityEngine.Camera cam;
        private Vector3 cachedPosition;
        #endregion

        #region UNITY CALLBACKS

        private void Awake ()
        {
            cam = GetComponent <UnityEngine.Camera> ();
            Initialize ();
        }

        private void Start ()
        {
        }

        #endregion UNITY CALLBACKS

        /// <summary>
        /// Zoom is set before the position is taken. The camera keeps its own height, takes x from
        /// the target and its depth from the config.
        /// </summary>
        private void Initialize ()
        {
            SetZoom ();

            Vector3 targetPos = objToFollow.position;
            targetPos.y = transform.position.y;
            targetPos.z = config.zOffset;
            cachedPosition = targetPos;
            transform.position = cachedPosition;
        }

        public void SetZoom (bool instant = true)
        {
            bool boostActive = GameplayCore.Boosts.IsActive (BoostType.Nitro);
            float zoom = boostActive ? config.boostZoom : config.normalZoom;
            // The zoom value is the visible world width: an orthographic size is half the height,
            // so width = 2 * size * aspect = zoom. For aspect 0.5625 and zoom 5, size = 1 / 0.5625
            // * 5 / 2 ≈ 4.44.
            float size = 1f / cam.aspect * zoom / 2f;

            if (instant)
            {
                cam.orthographicSize = size;
                OnZoomChanged ();
            }
            else
            {
                // The animated path calls OnZoomChanged on every tween update and on completion,
                // so the screen edge positions and the listeners follow the size while it changes.
                cam.DOOrthoSize (size, animDuration)
                .SetEase (animEase)
                .OnUpdate (OnZoomChanged)
                .OnComplete (OnZoomChanged);
            }
        }

        public void UpdateZoom ()
        {
            SetZoom (false);
        }

        private void OnZoomChanged ()
        {
            TopScreenWorldPosition = cam.ViewportToWorldPoint (new Vector3 (0.5f, 1f));
            BottomScreenWorldPosition = cam.ViewportToWorldPoint (new Vector3 (0.5f, 0f));

            onCameraSizeChanged?.Invoke (cam);
        }

        private void SetPosition ()
        {
            var targetPosition = GetTargetPosition ();
            var clampedPosition = ClampPosititon (targetPosition);
            // Lerp with lerpFactor * deltaTime closes a fraction of the gap each frame: 0.5 *
            // 0.016 moves the camera about 0.8% of the remaining distance.
            transform.position = Vector3.Lerp (transform.position, clampedPosition, config.lerpFactor * Time.deltaTime);
        }

        private void Update ()
        {
            SetPosition ();
        }

        private Vector3 ClampPosititon (Vector3 position)
        {
            var boundary = GameplayCore.Track.GetBoundary ();
            // Dividing by maxInclination narrows the allowed range when it is above 1: a boundary
            // of -4 to 4 with maxInclination 2 clamps x to -2 to 2.
            var left = boundary.left / config.maxInclination;
            var right = boundary.right / config.maxInclination;

            position.x = Mathf.Clamp (position.x, left, right);

            return position;
        }

        private Vector3 GetTargetPosition ()
        {
            Vector3 targetPos = objToFollow.position;
            targetPos.y = cachedPosition.y;
            targetPos.z = config.zOffset;
            return targetPos;
        }
    }
}
