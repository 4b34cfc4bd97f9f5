/*
 * Drives two jetpack particle engines and an animator from the per-frame direction of the player's
 * input position.
 */
using Game.Core;
using UnityEngine;

namespace Game.Effects.PlayerEffects
{
    public class JetpackController : MonoBehaviour
    {
        private static readonly int velocityId = Animator.StringToHash("velocity");
        [SerializeField] private ParticleSystem leftEngine;
        [SerializeField] private ParticleSystem rightEngine;
        [SerializeField] private Animator animator;

        [SerializeField] private float minThrust;
        [SerializeField] private float maxThrust;
        [SerializeField] private float deltaMultiplier;

        private Vector2 prevPosition;
        private Vector2 delta;

        private float velocity;

        private void Update()
        {
            Vector2 position = GameplayCore.PlayerInput.Position;

            // Previous minus current, normalized, so delta.x is negative when moving right,
            // positive when moving left and 0 when still, because normalizing a zero vector gives
            // zero.
            delta = (prevPosition - position).normalized;
            prevPosition = position;

            var leftMain = leftEngine.main;
            // Lerp clamps t to 0..1, so moving right lengthens the left engine's particles toward
            // maxThrust while the right engine stays at minThrust.
            leftMain.startLifetime = Mathf.Lerp(minThrust, maxThrust, delta.x * deltaMultiplier / -1f);

            var rightMain = rightEngine.main;
            rightMain.startLifetime = Mathf.Lerp(minThrust, maxThrust, delta.x * deltaMultiplier / 1f);

            // Averages the old value with delta.x each frame; starting from 0 with delta.x -1 it
            // goes -0.5, then -0.75.
            velocity = (velocity + delta.x) / 2;

            animator.SetFloat(velocityId, -velocity);
        }
    }
}
