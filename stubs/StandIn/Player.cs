// Stand-in for the Unity player (Unity engine, not available here): scene builders by name, the frame
// loop on simulated time, app pause/focus/quit messages, and a full reset between tests.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Player
    {
        public static event Action Resetting;
        public static event Action<Scene> SceneBuilt;

        public static bool HasQuit { get; private set; }

        // A paused app gets no frames; its clocks still move.
        private static bool isPaused;

        public static void RegisterScene(string name, Action build) => SceneData.Builders[name] = build;

        public static void Boot(string firstScene) => SceneData.Load(firstScene, LoadSceneMode.Single);

        internal static void RaiseSceneBuilt(Scene scene) => SceneBuilt?.Invoke(scene);

        public static void Frame(float dt = 1f / 60f)
        {
            Time.frameCount++;
            Time.unscaled += dt;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.scaled += Time.deltaTime;
            InputState.BeginFrame();
            SceneData.RunPending();
            Engine.RunStarts();
            fixedTime += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            // Unity caps this catch-up through Time.maximumDeltaTime, but this stub has no cap. A
            // dt worth ten fixed steps therefore runs FixedUpdate and Collider2D.Step about ten
            // times in one frame.
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Engine.RunUpdates("FixedUpdate");
                Collider2D.Step();
            }
            Time.deltaTime = frameDelta;
            Engine.RunUpdates("Update");
            Coroutines.Run(false);
            Engine.RunUpdates("LateUpdate");
            Coroutines.Run(true);
            Engine.ProcessDestroys();
        }

        private static double fixedTime;

        public static void Advance(float seconds)
        {
            if (isPaused)
            {
                Time.unscaled += seconds;
                return;
            }
            double end = Time.unscaled + seconds - 1e-6;
            while (Time.unscaled < end && !HasQuit)
            {
                Frame();
            }
        }

        public static void SetPaused(bool paused)
        {
            isPaused = paused;
            Engine.Broadcast("OnApplicationPause", paused);
            Engine.Broadcast("OnApplicationFocus", !paused);
        }

        // OnApplicationQuit to all, then every object is destroyed (OnDisable, OnDestroy) and PlayerPrefs saved.
        public static void Quit()
        {
            if (HasQuit)
            {
                return;
            }
            HasQuit = true;
            Engine.Broadcast("OnApplicationQuit");
            foreach (SceneData scene in SceneData.Loaded.ToArray())
            {
                scene.DestroyObjects();
            }
            PlayerPrefs.Save();
        }

        public static void Reset()
        {
            Engine.Clear();
            SceneData.Clear();
            Time.Reset();
            fixedTime = 0;
            InputState.Clear();
            Collider2D.Clear();
            PlayerPrefs.Reload();
            UnityEngine.Random.Reseed();
            HasQuit = false;
            isPaused = false;
            Resetting?.Invoke();
        }

        private sealed class Scope : IDisposable
        {
            public void Dispose() => SceneData.PrefabDepth--;
        }

        // GameObjects made inside are prefabs: in no scene, no messages; templates for Instantiate.
        public static IDisposable PrefabScope()
        {
            SceneData.PrefabDepth++;
            return new Scope();
        }
    }
}
