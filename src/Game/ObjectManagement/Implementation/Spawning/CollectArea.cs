/*
 * Returns track objects to the spawner when they collide with this area. A collision counts only
 * if the other object's layer is in the serialized mask.
 */
using Game.Agents;
using Game.Core;
using Game.ObjectManagement.Api;
using Game.Utils;
using UnityEngine;

namespace Game.ObjectManagement.Implementation.Spawning
{
    public class CollectArea : MonoBehaviour
    {
        #region Exposed

        [SerializeField] private LayerMask relatedMask;

        #endregion
        
        #region Properties
        
        private ISpawner spawner;
        
        #endregion

        #region Life Cycle

        private void Awake()
        {
            // The spawner is fetched once, so GameplayCore.Spawner must already be set when this
            // Awake runs.
            spawner = GameplayCore.Spawner;
        }
        
        private void OnCollisionEnter2D(Collision2D other)
        {
            if (IsMaskIncluded(other.gameObject.layer))
            {
                // The search starts at the collider's own object and moves up through its parents,
                // so a hit on a child collider still finds the owning TrackObject.
                var trackObject = other.collider.GetComponentInParent<TrackObject>();

                if (trackObject != null)
                {
                    spawner.Despawn(trackObject.gameObject);
                }
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// LayerUtils.ToLayerMask turns the layer index into a mask. Any shared bit with
        /// relatedMask means the layer is included.
        /// </summary>
        private bool IsMaskIncluded(int layer)
        {
            int mask = relatedMask;
            int layerMask = LayerUtils.ToLayerMask(layer);
            
            return (mask & layerMask) != 0;
        }

        #endregion
    }
}
