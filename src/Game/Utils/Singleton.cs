using UnityEngine;

namespace Game.Utils
{
    /// <summary>
    /// Generic base class for MonoBehaviour singletons. Instance finds the scene object on first
    /// read and caches it, or creates a new GameObject with the component when none exists. During
    /// application quit, or in the same frame that a singleton of this type is destroyed, it
    /// returns null instead of creating an object. Subclasses react to quit and destroy through the
    /// two virtual hooks, because the Unity message methods here are private.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Component
    {
        private static T instance;
        public static T Instance
        {
            get
            {
                if (instance != null)
                {
                    return instance;
                }

                // FindObjectsOfType returns only active objects by default, so an instance on an
                // inactive object is not found, and a new one is created.
                var objectInstances = FindObjectsOfType<T>();
                if (objectInstances.Length == 1)
                {
                    instance = objectInstances[0];
                    return instance;
                }

                // With duplicates, it logs an error and returns the first match without caching
                // it, so the scene is searched again on every read until only one remains.
                if (objectInstances.Length > 1)
                {
                    Debug.LogError("More than 1 instance of singleton class!");
                    return objectInstances[0];
                }

                if (objectInstances.Length == 0)
                {
                    // While quitting or in the frame an instance is destroyed, returns null instead
                    // of creating a new object during teardown.
                    if (isQuitting || isDestroying && destroyedFrame == Time.frameCount)
                    {
                        return null;
                    }
                }

                if (objectInstances.Length == 0)
                {
                    var singleton = new GameObject(typeof(T).ToString());
                    instance = singleton.AddComponent<T>();
                    return instance;
                }

                return null;
            }
        }

        /// <summary>
        /// Static fields in a generic class exist separately for each closed type, so every T has
        /// its own quit and destroy flags.
        /// </summary>
        protected static bool isQuitting = false;
        protected static bool isDestroying = false;
        private static int destroyedFrame;

        private void OnApplicationQuit()
        {
            isQuitting = true;
            OnHApplicationQuit();
        }

        private void OnDestroy()
        {
            // Set for the whole type; it holds only for this frame, so a later read creates
            // the singleton again.
            isDestroying = true;
            destroyedFrame = Time.frameCount;
            OnHDestroy();
        }

        protected virtual void OnHApplicationQuit() { }
        protected virtual void OnHDestroy() { }

    }
}
