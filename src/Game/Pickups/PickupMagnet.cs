/*
 * When the magnet boost is active, pulls any object that touches this collider toward this
 * object's position with a DOTween move.
 */
using Game.Boosts;
using Game.Core;
using DG.Tweening;
using UnityEngine;

namespace Game.Pickups
{
    public class PickupMagnet : MonoBehaviour
    {
        #region Fields
        [SerializeField]
        private float duration;

        [SerializeField]
        private Ease ease;
        #endregion
        
        #region Properties
        private Transform cachedTransform;
        #endregion

        #region Life Cycle
        private void Awake()
        {
            cachedTransform = transform;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The target position is taken when the collision starts. If this object moves during the
        /// tween, the pulled object still goes to the old spot.
        /// </summary>
        private void OnCollisionEnter2D(Collision2D other)
        {
            if (!GameplayCore.Boosts.IsActive(BoostType.Magnet))
            {
                return;
            }
            
            other.transform.DOMove(cachedTransform.position, duration).SetEase(ease);
        }
        #endregion
    }
}
