/*
 * Base for effects that turn the object's sideways movement into a property change: Update adds
 * each frame's delta, decays the total toward zero and hands the result to the subclass.
 */
using UnityEngine;

namespace Game.Effects.PlayerEffects
{
    public abstract class PositionDeltaToPropertyChangeEffect : MonoBehaviour
    {
        [SerializeField]
        protected float deltaToValueChangeFactor;
        [SerializeField]
        protected float deltaXToZeroLerpFactor = 5f;
        [SerializeField]
        protected float estimatedMaxDelta = 4f;

        private Vector3 previousPos;
        private float deltaX;

        protected abstract void ChangePropertyBasedOnPosDelta(float posDelta);
        
        protected virtual float CalculateDelta()
        {
            return transform.position.x - previousPos.x;
        }

        protected virtual void Awake()
        {
            deltaX = 0;
        }

        private void Update()
        {
            float delta = CalculateDelta();

            deltaX += delta;
            // Movement slows the decay. At dt 0.02 and factor 5 the base rate is 0.1, and a delta
            // of 0.2 over an estimate of 4 subtracts 0.05, which keeps 95% of deltaX.
            deltaX = Mathf.Lerp(deltaX, 0, Mathf.Max(0, Time.deltaTime * deltaXToZeroLerpFactor - delta / estimatedMaxDelta));
            ChangePropertyBasedOnPosDelta(deltaX);
            previousPos = transform.position;
        }
    }
}
