// Stand-in for Zenject's MonoInstaller, SceneContext and ProjectContext (Zenject/Extenject, not available here).
// When the engine stand-in has built a scene (before any Awake), its contexts install and its MonoBehaviours are injected.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zenject
{
    public abstract class MonoInstaller : MonoBehaviour
    {
        internal DiContainer container;

        protected DiContainer Container => container;

        public abstract void InstallBindings();
    }

    public abstract class Context : MonoBehaviour
    {
        public List<MonoInstaller> Installers = new List<MonoInstaller>();

        public DiContainer Container { get; private set; }

        private DiContainer Install(DiContainer parent)
        {
            Container = new DiContainer(parent);
            foreach (MonoInstaller installer in Installers)
            {
                installer.container = Container;
                installer.InstallBindings();
            }
            Container.ResolveRoots();
            return Container;
        }

#pragma warning disable CA2255
        [ModuleInitializer]
        internal static void Hook()
        {
            StandIn.Player.SceneBuilt += OnSceneBuilt;
            StandIn.Player.Resetting += () => ProjectContext.Instance = null;
        }
#pragma warning restore CA2255

        private static void OnSceneBuilt(Scene scene)
        {
            var behaviours = scene.GetRootGameObjects().SelectMany(g => g.GetComponentsInChildren<MonoBehaviour>(true)).ToList();
            DiContainer container = null;
            // Zenject makes the project context once, from a prefab in Resources, before the first
            // scene context. Here it is taken only from the objects of a built scene.
            foreach (ProjectContext project in behaviours.OfType<ProjectContext>())
            {
                container = project.Install(null);
                ProjectContext.Instance = project;
            }
            foreach (SceneContext context in behaviours.OfType<SceneContext>())
            {
                container = context.Install(ProjectContext.Instance != null ? ProjectContext.Instance.Container : null);
            }
            if (container != null)
            {
                behaviours.ForEach(container.Inject);
            }
        }
    }

    public class SceneContext : Context
    {
        private void OnDestroy()
        {
            Container?.Dispose();
        }
    }

    public class ProjectContext : Context
    {
        public static ProjectContext Instance { get; internal set; }

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
