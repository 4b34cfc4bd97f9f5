/*
 * A pooled warning marker that follows a target's x along a fixed row. It grows in when the target
 * comes within showDistance above it and shrinks out when the target comes within hideDistance or
 * is deactivated. After the shrink it despawns itself. Init starts each cycle. OnEnable resets the
 * scale to zero, so the object stays invisible until Show runs.
 */
using System.Collections;
using DG.Tweening;
using Game.Agents;
using Game.Core;
using Game.Utils;
using UnityEngine;

namespace Game.Obstacles.Indicators
{
    public class WarningIndicator : MonoBehaviour
    {
        private Transform _transform;

        [SerializeField]
        private WarningIndicatorConfig config;

        private TrackObject targetTrackObj;
        /// <summary>
        /// Guards Hide so that it runs once per cycle, even though Update checks the condition
        /// every frame.
        /// </summary>
        private bool isHiding;
        public Transform CachedTransform
        {
            get
            {
                if (_transform == null)
                {
                    _transform = transform;
                }
                return _transform;
            }
        }

        public float SpawnYPos => config.yPosition;

        #region Public methods

        public void Init(TrackObject trackObj)
        {
            targetTrackObj = trackObj;
            isHiding = false;
            // Each reuse from the pool needs a new Init. Hide stopped the previous coroutine.
            StartCoroutine(ShowCoroutine());
        }
        #endregion
        
        #region Mono
        private void Awake()
        {
            // Runs once per instance. Later positions come from whoever spawns it.
            CachedTransform.position = CachedTransform.position.SetY(config.yPosition);
        }

        private void OnEnable()
        {
            CachedTransform.localScale = Vector3.zero;
        }

        private IEnumerator ShowCoroutine()
        {
            // Waits until the target is at most showDistance above the indicator. For example,
            // with yPosition -4 and showDistance 10, it waits until the target's y is 6 or less.
            yield return new WaitUntil(() =>
            {
                return (targetTrackObj.transform.position.y - CachedTransform.position.y) <=
                       config.showDistance;
            });
            Show();
        }
        private void Update()
        {
            // Keeps the indicator in the target's lane while the target moves sideways.
            CachedTransform.position = CachedTransform.position.SetX(targetTrackObj.transform.position.x);

            if (CanHide())
            {
                isHiding = true;
                Hide();
            }
        }
        #endregion

        private bool CanHide()
        { 
            // Also true once the target is inactive, for example after it is despawned. With
            // hideDistance 2 and yPosition -4, a target at y -2 or lower triggers the hide.
            return !isHiding && ((targetTrackObj.transform.position.y - CachedTransform.position.y) <= config.hideDistance || !targetTrackObj.gameObject.activeSelf);
        }

        private void Show()
        {
            // Kills any running tween on the transform before scaling up, so the two tweens don't
            // fight.
            CachedTransform.DOKill();
            CachedTransform.DOScale(1f, config.showTime).OnStart(() =>
            {
                gameObject.SetActive(true);
            });
            isHiding = false;
        }

        private void Hide()
        {
            // Stops a pending ShowCoroutine, so Show can't run after the hide has started.
            StopAllCoroutines();
            CachedTransform.DOScale(0f, config.showTime).OnComplete(() =>
            {
                // The despawn runs when the shrink ends, so the hide animation plays first.
                GameplayCore.Spawner.Despawn(gameObject);
            });
        }
    }
}
