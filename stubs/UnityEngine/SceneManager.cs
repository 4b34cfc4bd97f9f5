// Stand-in for UnityEngine.SceneManagement (Unity engine, not available here): scenes are made by the
// builders registered with StandIn.Player; loads and unloads complete at the start of the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal readonly SceneData data;

        internal Scene(SceneData data)
        {
            this.data = data;
        }

        public string name => data?.name;

        public bool isLoaded => data != null && data.loaded;

        public GameObject[] GetRootGameObjects() => data == null ? new GameObject[0] : data.Roots().ToArray();
    }

    public static class SceneManager
    {
        /// <summary>
        /// A name with no builder is reported only when the queue runs, and the operation it
        /// returns still completes. Unity reports it at the call and returns null.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            SceneData.Queue(() => SceneData.Load(sceneName, mode));

        /// <summary>
        /// Unloading the only loaded scene goes through here, and an unknown name still gives an
        /// operation that completes. Unity refuses to unload the last loaded scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) =>
            SceneData.Queue(() => SceneData.Unload(sceneName));

        public static Scene GetSceneByName(string name) => new Scene(SceneData.Named(name));
    }
}

namespace StandIn
{
    using UnityEngine;
    using UnityEngine.SceneManagement;

    // One loaded scene: its objects in creation order. While its builder runs it is not live (no messages).
    internal sealed class SceneData
    {
        internal static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static readonly List<SceneData> Loaded = new List<SceneData>();
        private static readonly List<(AsyncOperation op, Action run)> pending = new List<(AsyncOperation, Action)>();
        internal static SceneData Building;
        internal static int PrefabDepth;
        private static SceneData dontDestroy;

        internal readonly string name;
        internal readonly List<GameObject> objects = new List<GameObject>();
        internal bool loaded;
        internal bool live;

        private SceneData(string name)
        {
            this.name = name;
        }

        internal bool isDontDestroy => this == dontDestroy;

        internal static SceneData Active => Loaded.FirstOrDefault(s => !s.isDontDestroy && s.loaded);

        internal static SceneData Named(string name) => Loaded.FirstOrDefault(s => s.name == name && !s.isDontDestroy);

        // Where a new GameObject goes: nowhere inside a prefab scope, else the scene being built, else the active one.
        internal static SceneData ForNewObject()
        {
            if (PrefabDepth > 0)
            {
                return null;
            }
            if (Building != null)
            {
                return Building;
            }
            SceneData active = Active;
            if (active == null)
            {
                active = new SceneData("Untitled") { loaded = true, live = true };
                Loaded.Add(active);
            }
            return active;
        }

        internal List<GameObject> Roots() => objects.FindAll(g => g.transform.parent == null);

        // Destroys the objects now, root by root (OnDisable, OnDestroy).
        internal void DestroyObjects()
        {
            foreach (GameObject root in Roots())
            {
                Engine.DestroyNow(root);
            }
        }

        internal static void Move(GameObject go, SceneData to)
        {
            go.sceneData?.objects.Remove(go);
            go.sceneData = to;
            to?.objects.Add(go);
            foreach (Transform child in go.transform.children)
            {
                Move(child.gameObject, to);
            }
        }

        internal static void MoveToDontDestroy(GameObject root)
        {
            if (root.sceneData == null || root.sceneData.isDontDestroy)
            {
                return;
            }
            if (dontDestroy == null)
            {
                dontDestroy = new SceneData("DontDestroyOnLoad") { loaded = true, live = true };
                Loaded.Add(dontDestroy);
            }
            Move(root, dontDestroy);
        }

        internal static AsyncOperation Queue(Action run)
        {
            var op = new AsyncOperation();
            pending.Add((op, run));
            return op;
        }

        internal static void RunPending()
        {
            var now = pending.ToList();
            pending.Clear();
            foreach (var (op, run) in now)
            {
                run();
                op.Complete();
            }
        }

        internal static void Load(string sceneName, LoadSceneMode mode)
        {
            if (!Builders.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData s in Loaded.Where(s => !s.isDontDestroy).ToList())
                {
                    Unload(s.name);
                }
            }
            var scene = new SceneData(sceneName);
            Loaded.Add(scene);
            SceneData outer = Building;
            Building = scene;
            try
            {
                build();
            }
            finally
            {
                Building = outer;
            }
            scene.loaded = true;
            Player.RaiseSceneBuilt(new Scene(scene));
            scene.live = true;
            foreach (GameObject go in scene.objects.ToList())
            {
                if (!go.destroyed && Engine.IsLive(go) && go.activeInHierarchy)
                {
                    Engine.Wake(go);
                }
            }
            Console.WriteLine($"[scene] loaded {sceneName}");
        }

        internal static void Unload(string sceneName)
        {
            SceneData scene = Named(sceneName);
            if (scene == null)
            {
                return;
            }
            scene.DestroyObjects();
            scene.loaded = false;
            Loaded.Remove(scene);
            Console.WriteLine($"[scene] unloaded {sceneName}");
        }

        internal static void Clear()
        {
            Loaded.Clear();
            pending.Clear();
            dontDestroy = null;
            Building = null;
            PrefabDepth = 0;
        }
    }
}
