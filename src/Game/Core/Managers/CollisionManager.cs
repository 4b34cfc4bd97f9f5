/*
 * Resolves 2D collisions. Each public method receives the object that collided plus the
 * Collision2D, and picks the outcome by checking which component the other transform carries.
 * Checks run in a fixed order and stop at the first match, so an object carrying several matching
 * components is handled by the first branch only. Harm is applied through each agent's Health with
 * a string id naming the cause, and team ids stop same-team projectile hits.
 */
using Game.Agents;
using Game.Agents.Player;
using Game.Boosts;
using Game.Obstacles;
using Game.Pickups;
using Game.Shooting.Projectile;
using UnityEngine;

namespace Game.Core.Managers
{
	public class CollisionManager : MonoBehaviour
	{
		private const string ROCKET_ID = "rocket";
		private const string OBSTACLE_ID = "obstacle";
		private const string ENEMY_ID = "enemy";
		private const string PROJECTILE_ID = "projectile";

		/// <summary>
		/// Taken from the projectile's up axis whenever a projectile touches any agent, before the
		/// team check, so it holds the most recent such hit.
		/// </summary>
		public Vector3 LastHitDirection { get; private set; }

		public void OnPlayerCollision(PlayerAgent playerAgent, Collision2D collision2D)
		{
			var aiAgent = collision2D.transform.GetComponent<AiAgent>();
			// An active Nitro or Portal boost skips the enemy, rocket, projectile and obstacle
			// branches, but pickups and portals below are still handled.
			var isImmortal = GameplayCore.Boosts.IsActive(BoostType.Nitro) || GameplayCore.Boosts.IsActive(BoostType.Portal);

			if (!isImmortal && aiAgent != null)
			{
				OnPlayerWithAIAgentHit(playerAgent, aiAgent);
				return;
			}

			// A MissileProjectile is matched before the generic ProjectileBase check, so it kills
			// the player outright with the rocket id and no team check.
			var rocket = collision2D.transform.GetComponent<MissileProjectile>();

			if (!isImmortal && rocket != null)
			{
				OnPlayerWithObstacleHit(playerAgent, ROCKET_ID);
				return;
			}

			var projectileBase = collision2D.transform.GetComponent<ProjectileBase>();

			if (!isImmortal && projectileBase != null)
			{
				OnPlayerWithProjecitleHit(playerAgent, projectileBase);
				return;
			}

			var obstacleBase = collision2D.transform.GetComponent<ObstacleBase>();

			if (!isImmortal && obstacleBase != null)
			{
				// Obstacles carrying a rocket component report the rocket id, so they are reported
				// the same way as missiles.
				var id = GetHitProviderId(obstacleBase);
				OnPlayerWithObstacleHit(playerAgent, id);
				return;
			}

			var pickup = collision2D.transform.GetComponent<Pickup>();

			if (pickup != null)
			{
				OnPlayerWithPickupHit(pickup);
				return;
			}

			var portal = collision2D.transform.GetComponent<Portal>();

			if (portal != null)
			{
				GameplayCore.GameStateController.StartPortal();
			}

		}

		private static void OnPlayerWithPickupHit(Pickup dropable)
		{
			dropable.Use();
		}

		public void OnObstacleCollision(ObstacleBase obstacleBase, Collision2D collision2D)
		{
			var playerAgent = collision2D.transform.GetComponent<PlayerAgent>();
			var nitroActive = GameplayCore.Boosts.IsActive(BoostType.Nitro);

			if (playerAgent != null)
			{
				// The obstacle is destroyed only when Nitro is active or the obstacle itself says
				// it should explode. Otherwise the contact leaves it in place.
				if (nitroActive || obstacleBase.ShouldExplode())
				{
					obstacleBase.Kill();
				}
			}
		}

		public void OnProjectileCollision(ProjectileBase projectile, Collision2D collision2D)
		{
			var agent = collision2D.transform.GetComponent<Agent>();

			if (agent != null)
			{
				LastHitDirection = projectile.transform.up;
				OnProjectileWithAiAgentHit(projectile, agent);
			}
		}

		public void OnAiEnemyCollision(AiAgent agent, Collision2D collision2D)
		{
			// The checks run in order: projectile, then player, then obstacle. Only the first
			// match is handled.
			var projectile = collision2D.transform.GetComponent<ProjectileBase>();

			if (projectile != null)
			{
				OnAiAgentWithProjectileHit(agent, projectile);
				return;
			}

			var playerAgent = collision2D.transform.GetComponent<PlayerAgent>();

			if (playerAgent != null)
			{
				OnAiAgentWithPlayerHit(agent);
				return;
			}

			var obstacle = collision2D.transform.GetComponent<ObstacleBase>();

			if (obstacle != null)
			{
				OnAiAgentWithObstacleHit(agent);
				return;
			}
		}
		
		private string GetHitProviderId(ObstacleBase obstacle)
		{
			return obstacle.GetComponent<RocketObstacle>() != null || obstacle.GetComponent<AimingRocketObstacle>() != null ? ROCKET_ID : OBSTACLE_ID; 
		}

		private void OnPlayerWithAIAgentHit(PlayerAgent playerAgent, AiAgent aiAgent)
		{
			playerAgent.Health.Hit(aiAgent.Damage, ENEMY_ID);
			GameplayCore.CameraShake.Shake(0.3f, 0.1f);
		}

		private void OnPlayerWithProjecitleHit(PlayerAgent playerAgent, ProjectileBase projectile)
		{
			// Projectiles from the player's own team pass through without effect.
			if (projectile.TeamId != playerAgent.TeamId)
				playerAgent.Health.Hit(projectile.Damage, PROJECTILE_ID);
		}

		private void OnPlayerWithObstacleHit(PlayerAgent playerAgent, string obstacleId)
		{
			playerAgent.Health.Kill(obstacleId);
		}

		private void OnPlayerWithDestroyProjectileHit(PlayerAgent playerAgent)
		{
			playerAgent.Health.Kill("");
		}

		private void OnProjectileWithAiAgentHit(ProjectileBase projectile, Agent agent)
		{
			// Only the projectile is removed here. No damage is applied to the agent in this
			// method.
			if (projectile.TeamId != agent.TeamId)
				projectile.Kill();
		}

		private void OnAiAgentWithProjectileHit(AiAgent agent, ProjectileBase projectile)
		{
			if (projectile.TeamId != agent.TeamId)
			{
				agent.Health.Hit(projectile.Damage, "");
				// The kill count rises when the agent is not alive after the hit has been applied.
				if (!agent.IsAlive) 
					GameplayCore.Session.killCount += 1;
			}
		}

		private void OnAiAgentWithPlayerHit(AiAgent agent)
		{
			// Touching the player or any obstacle kills the AI agent outright, with no boost or
			// team check.
			agent.Health.Kill("");
		}

		private void OnAiAgentWithObstacleHit(AiAgent agent)
		{
			agent.Health.Kill("");
		}
	}
}
