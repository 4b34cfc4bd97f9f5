/*
 * Moves the object's local height with its movement. The position delta is scaled, clamped to plus
 * or minus heightDifference, and smoothed toward at a rate of movementFactor times frame time.
 */
using Game.Utils;
using UnityEngine;

namespace Game.Effects.PlayerEffects
{
	public class VelocityToYPositionChange : PositionDeltaToPropertyChangeEffect
	{
		[SerializeField] private float heightDifference = 0.1f;
		[SerializeField] private float movementFactor = 5.0f;

		private float yDifference;

		protected override float CalculateDelta()
		{
			// The absolute value gives the same height offset for motion in either direction.
			return Mathf.Abs(base.CalculateDelta());
		}

		protected override void ChangePropertyBasedOnPosDelta(float posDelta)
		{
			yDifference = Mathf.Lerp(yDifference, Mathf.Clamp(posDelta * deltaToValueChangeFactor, -heightDifference, heightDifference), Time.deltaTime * movementFactor);
			transform.localPosition = transform.localPosition.SetY(yDifference);
		}
	}
}
