/*
 * Swells the object's scale uniformly while it moves sideways, by at most maxDifference over the
 * scale it had in Awake.
 */
using UnityEngine;

namespace Game.Effects.PlayerEffects
{
    public class PositionDeltaToScaleChange : PositionDeltaToPropertyChangeEffect
    {
        [SerializeField] 
        private float maxDifference = 0.1f;
        
        private Vector3 startingScale;

        protected override void Awake()
        {
            base.Awake();
            startingScale = transform.localScale;
        }

        protected override float CalculateDelta()
        {
            // The absolute value keeps the accumulated delta non-negative, so the scale only
            // grows; a delta of 1 with factor 0.05 adds 0.05 on every axis.
            return Mathf.Abs(base.CalculateDelta());
        }

        protected override void ChangePropertyBasedOnPosDelta(float posDelta)
        {
            transform.localScale = startingScale + Vector3.one * Mathf.Clamp(posDelta * deltaToValueChangeFactor, -maxDifference, maxDifference);
        }
    }
}
