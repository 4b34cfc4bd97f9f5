/*
 * Drives the boot scene. It loads the config, app and hub scenes additively and in order while
 * filling a progress bar, then applies global runtime settings, plays a UI sequence, and unloads
 * its own scene once that sequence's duration has passed. The settings are applied by the
 * completion callback, after every scene has loaded and before the sequence starts.
 */
using System;
using System.Collections;
using DG.Tweening;
using Core.DevPanel.Initialization;
using HUB.Scripts.Widgets.ProgressBar;
using SELNOMEX.AdsUnity.API;
using Core.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Core
{
	public class GameLoader : MonoBehaviour
	{
		[SerializeField] private ProgressBar progressBar;
		[SerializeField] private UIAnimSequence sequence;

		private string[] scenes = new string[] {ScenesLoader.CONFIGS_INIT, ScenesLoader.APP_INIT, ScenesLoader.HUB};

		private IEnumerator Start()
		{
			yield return StartCoroutine(LoadScenes(scenes, OnCompleted));

			sequence.StartSeq();

			yield return new WaitForSeconds(sequence.Sequence.Duration());

			SceneManager.UnloadSceneAsync(ScenesLoader.GAMELOADER);
		}

		private void OnCompleted()
		{
			SetGameSettings();
		}

		private void SetGameSettings()
		{
			DOTween.SetTweensCapacity(300, 200);
			UnityEngine.Application.targetFrameRate = 60;
			Input.multiTouchEnabled = false;
			SRDebuggerInitializer.Initialize();
			HAdsUnity.Init();
		}

		private IEnumerator LoadScenes(string[] sceneNames, Action onCompleted = null)
		{
			float progress = 0f;
			int counter = 0;
			foreach (var scene in sceneNames)
			{
				Debug.Log($"Loading scene: {scene}");
				var request = SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);

				while (!request.isDone)
				{
					// Progress counts the finished scenes plus the current load fraction: with
					// three scenes and the second at 0.5, the bar gets (1 + 0.5) / 3 = 0.5.
					progress = counter + request.progress;
					progressBar.SetProgress(progress / sceneNames.Length);
					yield return null;
				}

				counter++;

				Debug.Log($"Scene loaded: {scene}");
			}

			GC.Collect();
			
			yield return null;

			onCompleted?.Invoke();
		}
	}
}
