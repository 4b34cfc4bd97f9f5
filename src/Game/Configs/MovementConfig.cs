/*
 * Movement settings for a track object, with the movement class picked in the inspector from the
 * MovementBase subclasses. Odin reads the private properties by name to show only the fields the
 * chosen class uses, which is why they are marked UsedImplicitly.
 */
namespace Game.Configs
{
    using System;
    using JetBrains.Annotations;
    using Sirenix.OdinInspector;
    using TypeReferences;
    using Game.Movement.Implementation;
    using Game.Utils.MinMaxRange;

    [Serializable]
    public class MovementData
    {
        [ClassExtends(typeof(MovementBase))]
        public ClassTypeReference movementType;

        public bool fastShow;

        public float startSpeed;

        [HideIf ("HideAcceleration")]
        public bool accelerate;

        [ShowIf ("ShowSine")]
        public float maxRotation;

        [ShowIf ("ShowSine")]
        public float sineSpeed;

        [HideIf ("HideAcceleration")]
        public float acceleration;

        [HideIf ("HideAcceleration")]
        public float targetSpeed;

        [HideIf ("HideAcceleration")]
        public float startWaitTime;

        [HideIf ("HideRotation")]
        public bool rotate;

        [HideIf ("HideRotation")]
        public MinMaxInt startRotationRange;

        [HideIf ("HideRotation")]
        public float rotationSpeed;

        /// <summary>
        /// Acceleration fields appear only for PhysicsMovement and sine fields only for
        /// SineMovement, while rotation fields show for every other choice; with no class chosen,
        /// acceleration and sine fields stay hidden and the rotation fields show.
        /// </summary>
        [UsedImplicitly]
        private bool HideAcceleration => movementType.Type != typeof (PhysicsMovement);
        [UsedImplicitly]
        private bool HideRotation => movementType.Type == typeof (SineMovement);

        private bool ShowSine => movementType.Type == typeof (SineMovement);
    }

    [Serializable]
    public class DirectedMovementData : MovementData
    {
        public float rotationSpeed;
    }
}
