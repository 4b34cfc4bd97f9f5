/*
 * Starts a gameplay scene: Awake caches the shared state controller, subscribes to player death
 * and spawns the player at the configured position, and Start then switches to Playing. Each
 * player death moves the game into the continue state.
 */
using Game.Agents.Player;
using UnityEngine;

namespace Game.Core
{
	public class GameMaster : MonoBehaviour
	{
		private Managers.GameStateController gameStateController;

		private void Awake()
		{
			gameStateController = GameplayCore.GameStateController;

			PlayerAgent.OnPlayerDied += HandlePlayerDeath;

			SpawnPlayer();
		}

		private void Start()
		{
			gameStateController.StartGameplay();
		}

		private void OnDestroy()
		{
			// The death event is static, so without this it would keep calling this object after
			// it is destroyed.
			PlayerAgent.OnPlayerDied -= HandlePlayerDeath;
		}

		private void HandlePlayerDeath(PlayerAgent player)
		{
			gameStateController.TryToContinue();
		}

		public static void SpawnPlayer()
		{
			GameplayCore.Spawner.SpawnTrackObject<PlayerAgent>(GameplayCore.PlayerConfig,
				GameplayCore.GameConfig.PlayerPosition);
		}
	}
}
