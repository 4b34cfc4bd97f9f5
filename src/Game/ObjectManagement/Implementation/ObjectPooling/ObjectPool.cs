using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game.ObjectManagement.Implementation.ObjectPooling
{
    /// <summary>
    /// Pools objects by clone name; a despawned object goes back under its current name, so
    /// renaming an instance breaks reuse.
    /// </summary>
    public class ObjectPool
    {
        #region Constants
        private const string PREFABS_NAME_PATTERN = "{0}(Clone)";
        #endregion

        #region Properties
        
        /// <summary>
        /// Main entry in Hierarchy.
        /// External clients are not intended to access this because they are not suppose to know about pooling.
        /// </summary>
        private Transform poolParent;
        public Transform PoolParent
        {
            get
            {
                if (poolParent == null)
                {
                    poolParent = new GameObject("[Pools]").transform;
                }
                return poolParent;
            }
        }
        
        #endregion

        #region Fields

        private readonly Dictionary<string, Queue<GameObject>> despawnedObjects =
            new Dictionary<string, Queue<GameObject>>();

        private readonly Dictionary<string, Transform> objectParents = 
            new Dictionary<string, Transform>();

        private ObjectPoolConfig config;
        #endregion
        
        #region Life Cycle
        public ObjectPool(ObjectPoolConfig config)
        {
            this.config = config;
        }
        #endregion
        
        #region Public methods
        
        /// <summary>
        /// Not called in constructor to that it could be called for all ObjectPools during Context initialzation.
        /// </summary>
        public void Prewarm()
        {
            // Everything is spawned first and despawned after, so each copy is a new instance
            // rather than the same one reused.
            List<GameObject> spawnedObjects = new List<GameObject>();
            
            // Iterates a copy of the list so the original can change during the loop.
            new List<PrewarmObject>(config.prewarmObjects).ForEach(obj =>
            {
                for (int i = 0; i < obj.amount; i++)
                {
                    spawnedObjects.Add(Spawn<GameObject>(obj.prefab, true));
                }
            });
            
            spawnedObjects.ForEach(obj =>
            {
                Despawn(obj);
            });
        }
        
        /// <summary>
        /// Spawn an object from this pool
        /// </summary>
        /// <param name="prefab">Type of object to spawn.</param>
        /// <param name="prewarm">Internal flag used when prewarming this pool</param>
        public T Spawn<T>(GameObject prefab, bool prewarm = false)
            where T : Object
        {
            GameObject obj;
            // The key matches the name Unity gives an instantiated copy, which Despawn reads back
            // as obj.name.
            string key = GetPrefabKey(prefab);

            bool hasKey = despawnedObjects.ContainsKey(key);
            bool containsPrefabs = hasKey && despawnedObjects[key].Count > 0;
            
            if (hasKey && containsPrefabs)
            {
                // Get object to spawn
                obj = despawnedObjects[key].Dequeue();
            }
            else
            {
                // Optionally expand the pool in case of no objects to pull
                if (!prewarm && config.poolMode == PoolMode.Automatic)
                {
                    // In automatic mode, a miss raises the config's prewarm count for later
                    // prewarms; this object is still created directly.
                    FillMissingEntries(prefab);
                }

                // Create new object to spawn
                obj = Instantiate(prefab, key);
            }

            // Set active alive state for GameObject
            obj.SetActive(true);

            // Reset objects state
            IPoolObject[] poolObjects = obj.GetComponentsInChildren<IPoolObject>();
            // Resets pooled state on every spawn, new or reused.
            foreach (IPoolObject item in poolObjects)
            {
                item.Reset();
            }

            // A GameObject request returns the object itself, since GetComponent cannot find a
            // GameObject.
            if (typeof(T) == typeof(GameObject))
            {
                return obj as T;
            }

            T target = obj.GetComponent<T>();

            // A missing component logs and returns null; the object stays active and out of the
            // pool.
            if (target == null)
            {
                Debug.LogError($"Can't find component in target object! Object name: {obj.name} Type: {typeof(T)}");
            }

            return target;
        }

        /// <summary>
        /// Despawns an object to this pool so that it can be reused later.
        /// </summary>
        /// <param name="target"></param>
        public void Despawn(GameObject target)
        {
            // The name must still equal the spawn key, or the object goes into a queue Spawn never
            // reads.
            var key = target.name;
            
            // Check if there is no queue of this instance type then create one and add it.
            if (!despawnedObjects.ContainsKey(key))
            {
                despawnedObjects.Add(key, new Queue<GameObject>());
            }

            // Enqueue new spawnable object
            despawnedObjects[key].Enqueue(target);

            // Turn off GameObject
            target.SetActive(false);
        }
        #endregion
        
        #region Private methods

        /// <summary>
        /// Optionally expands the pool by increasing the prewarm amount of available object in this pool if missing.
        /// </summary>
        /// <param name="prefab">Type of object to expands by.</param>
        private void FillMissingEntries(GameObject prefab)
        {
            // Matches by prefab reference; a new entry starts at 1 and is then raised to 2.
            var prewarmItem = config.prewarmObjects.FirstOrDefault(x => x.prefab == prefab);
            if (prewarmItem == null)
            {
                prewarmItem = new PrewarmObject {amount = 1, prefab = prefab};
                config.prewarmObjects.Add(prewarmItem);
            }

            prewarmItem.amount++;
        }

        /// <summary>
        /// Instantiates a new version of a prefab. 
        /// </summary>
        /// <param name="prefab">Type of object to instantiate</param>
        /// <param name="key">Key used to get referenced parent (in hierarchy) from the dictionary</param>
        private GameObject Instantiate(GameObject prefab, string key)
        {
            // One hierarchy parent per key, under the shared [Pools] root.
            if (!objectParents.TryGetValue(key, out var parent))
            {
                parent = new GameObject(key).transform;
                parent.SetParent(PoolParent);
                objectParents[key] = parent;
            }
            
            return Object.Instantiate(prefab, parent);
        }
        
        private string GetPrefabKey(GameObject prefab)
        {
            return string.Format(PREFABS_NAME_PATTERN, prefab.name);
        }
        #endregion
    }
}
