/*
 * Adds Session.Speed times frame time to Session.Distance each frame, but only while the game is
 * Playing and a live player exists. It then passes the running total to the score manager.
 */
using Game.Core;
using Game.Core.Managers;
using Game.Score.Implementation;
using UnityEngine;

namespace Game.Distance
{
	public class DistanceCounter : MonoBehaviour
	{
		private GameStateController gameStateController;
		private ScoreManager scoreManager;
		private Session session;

		/// <summary>
		/// References are cached here, so GameplayCore's instance must already be available when
		/// Awake runs.
		/// </summary>
		private void Awake()
		{
			session = GameplayCore.Session;
			gameStateController = GameplayCore.GameStateController;
			scoreManager = GameplayCore.ScoreManager;
		}

		private void Update()
		{
			if (gameStateController.State == GameState.Playing &&
			    GameplayCore.ObjectManager.PlayerAgent != null &&
			    GameplayCore.ObjectManager.PlayerAgent.IsAlive)
				TickDistance();
		}

		private void TickDistance()
		{
			session.Distance += GetDeltaDistance();
			scoreManager.SetDistanceScore(session.Distance);
		}

		private float GetDeltaDistance()
		{
			return session.Speed * Time.deltaTime;
		}
	}
}
