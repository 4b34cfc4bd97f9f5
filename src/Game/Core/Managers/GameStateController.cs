/*
 * Holds the current gameplay state and is where it changes: each public method sets a state, and
 * most also fire a matching command through CommandManager. OnStateChanged fires only when the
 * value actually changes, but the commands fire on every call.
 */
using Game.Core.Commands;
using Game.Utils.Commands;
using UnityEngine.Events;

namespace Game.Core.Managers
{
	public class GameStateController
	{
		public UnityAction<GameState> OnStateChanged;

		private GameState state;

		public GameState State
		{
			get { return state; }
			private set
			{
				var previousState = state;

				state = value;

				if (previousState != state)
					OnStateChanged?.Invoke(state);
			}
		}

		public void StartGameplay()
		{
			State = GameState.Playing;
			CommandManager.Fire<OnGameplayStart>();
		}

		public void StartIntro()
		{
			State = GameState.Intro;
			CommandManager.Fire<OnIntroCommand>();
		}

		public void StartPortal()
		{
			State = GameState.Portal;
			CommandManager.Fire<OnPortalCommand>();
		}

		/// <summary>
		/// Switches to Playing without firing any command, unlike StartGameplay and Continue.
		/// </summary>
		public void Play()
		{
			State = GameState.Playing;
		}

		public void TryToContinue()
		{
			State = GameState.Continue;
			CommandManager.Fire<OnGameWaitToContinueCommand>();
		}

		public void Continue()
		{
			State = GameState.Playing;
			CommandManager.Fire<ContinueGameplayCommand>();
		}

		public void EndGameplay()
		{
			State = GameState.Finished;
			CommandManager.Fire<OnGameplayEnd>();
		}
	}
}
