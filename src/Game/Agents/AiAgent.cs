/*
 * Enemy agent that reports its death to scoring, takes its movement component type from config and
 * hands collisions to the collision manager.
 */
using System;
using Game.Configs;
using Game.Core;
using Game.Agents.Health;
using Game.Movement.Api;
using UnityEngine;

namespace Game.Agents
{
    public class AiAgent : Agent
    {
        protected override void Die()
        {
            base.Die();

            GameplayCore.ScoreManager.AddEnemiesScore(Config.points, out var pointsAdded);
            // Shows the amount the score manager actually added, which can differ from
            // Config.points.
            GameplayCore.VisualEffectsSpawner.SpawnFloatingTextEffect($"+{pointsAdded}", transform.position);
        }

        protected override Type GetMovementType()
        {
            return Config.movementData.movementType.Type;
        }

        protected override void OnCollisionEnter2D(Collision2D other)
        {
            GameplayCore.CollisionManager.OnAiEnemyCollision(this, other);
        }
    }
}
