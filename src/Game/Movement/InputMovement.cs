/*
 * Places the object at its Start position plus the player input's Position every frame, fetching
 * the input from GameplayCore on each Move.
 */
using Game.Core;
using Game.Input.Api;
using Game.Movement.Implementation;
using UnityEngine;

namespace Game.Movement
{
    public class InputMovement : MovementBase
    {
        private ITouchInput inputController;
        private Vector2 startingPosition;

        private void Start() => startingPosition = transform.position;

        protected override void Move()
        {
            inputController = GameplayCore.PlayerInput;

            // Summed as Vector2, so the assigned position always has z set to 0.
            transform.position = startingPosition + inputController.Position;
        }
    }
}
