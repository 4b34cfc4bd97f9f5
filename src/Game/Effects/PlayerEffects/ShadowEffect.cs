/*
 * Scales this object by how far transformToCheck has moved vertically from its height at Awake.
 */
using UnityEngine;

namespace Game.Effects.PlayerEffects
{
    public class ShadowEffect : MonoBehaviour
    {
        [SerializeField] private Transform transformToCheck;
        [SerializeField] private float maxDifference = 0.1f;
        [SerializeField] private float deltaToValueChangeFactor = -0.2f;
        
        private Vector3 startingScale;
        private float delta;
        private float height;

        private void Awake()
        {
            startingScale = transform.localScale;
            height = transformToCheck.position.y;
        }

        private void Update()
        {
            delta = transformToCheck.position.y - height;
            ChangePropertyBasedOnPosDelta(delta);
        }
        
        private void ChangePropertyBasedOnPosDelta(float posDelta)
        {
            // With the default factor -0.2, a rise of 0.3 shrinks each axis by 0.06, while a rise
            // of 1 would give -0.2 and is clamped to -0.1.
            transform.localScale = startingScale + Vector3.one * Mathf.Clamp(posDelta * deltaToValueChangeFactor, -maxDifference, maxDifference);
        }
    }
}
