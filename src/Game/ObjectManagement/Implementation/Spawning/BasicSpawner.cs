/*
 * Scene component that owns one ObjectPool built from its serialized config and prewarms it on
 * Awake. Its spawn overloads take an instance from the pool, place it at a position and can also
 * turn its up axis. Despawned objects go back to the same pool, so the next spawn of that prefab
 * reuses them.
 */
using Game.Agents;
using Game.Configs;
using Game.ObjectManagement.Api;
using Game.ObjectManagement.Implementation.ObjectPooling;
using UnityEngine;

namespace Game.ObjectManagement.Implementation.Spawning
{
    /// <summary>
    /// Wrapper for ObjectPool. Use this instead of ObjectPool to centralize basic control and debugging functions.
    /// </summary>
    public class BasicSpawner : MonoBehaviour, ISpawner, ICollector
    {
        #region Fields
        [SerializeField]
        private ObjectPoolConfig objectPoolConfig;
        #endregion

        #region Properties
        
        /// <summary>
        /// To avoid potential null-assignment on the SceneContext.
        /// </summary>
        private ObjectPool pool;
        /// <summary>
        /// The pool is created on first access instead of in Awake, so a caller that reaches the
        /// spawner before Awake still gets one. The config present at that first access is the one
        /// the pool keeps.
        /// </summary>
        public ObjectPool Pool
        {
            get
            {
                if (pool == null)
                {
                    pool = new ObjectPool(objectPoolConfig);
                }
                return pool;
            }
        }
        
        #endregion

        #region Mono
        
        private void Awake()
        {
            // Instantiates each configured prewarm amount and despawns it at once, so the first
            // spawns during play reuse inactive instances.
            Pool.Prewarm();
        }
        #endregion

        #region Public methods
        
        /// <summary>
        /// The pool logs an error and returns null when the instance has no T component.
        /// </summary>
        public T Spawn<T>(GameObject objToSpawn, Vector3 position)
            where T : Component
        {
            T obj = Pool.Spawn<T>(objToSpawn);
            obj.transform.position = position;
            return obj;
        }

        /// <summary>
        /// Position is set first. Then transform.up rotates the object so that its local Y axis
        /// points along upVector.
        /// </summary>
        public T Spawn<T>(GameObject objToSpawn, Vector3 position, Vector3 upVector)
            where T : Component
        {
            T obj = Spawn<T>(objToSpawn, position);
            obj.transform.up = upVector;
            return obj;
        }

        public GameObject Spawn(GameObject objToSpawn, Vector3 position)
        {
            GameObject obj = Pool.Spawn<GameObject>(objToSpawn);
            obj.transform.position = position;
            return obj;
        }

        public GameObject Spawn(GameObject objToSpawn, Vector3 position, Vector3 upVector)
        {
            GameObject obj = Spawn(objToSpawn, position);
            obj.transform.up = upVector;
            return obj;
        }
        
        public T SpawnTrackObject<T>(TrackObjectConfig trackObjCfg, Vector3 position)
            where T : TrackObject
        {
            // A config with no prefab is logged and returns null without reaching the pool.
            if (trackObjCfg.prefab == null)
            {
                Debug.LogError("There is no prefab in TracjObjectConfig with name: " + trackObjCfg.name);
                return default;
            }
            
            T obj = Spawn<T>(trackObjCfg.prefab, position);
            obj.SetConfig(trackObjCfg);
            return obj;
        }
        
        public T SpawnTrackObject<T>(TrackObjectConfig trackObjCfg, Vector3 position, Vector3 upVector)
            where T : TrackObject
        {
            T obj = Spawn<T>(trackObjCfg.prefab, position, upVector);
            obj.SetConfig(trackObjCfg);
            return obj;
        }

        /// <summary>
        /// The pool files the object under its current name. Only instances that still carry
        /// Unity's "(Clone)" instance name go back into the queue that Spawn reads.
        /// </summary>
        public void Despawn(GameObject objToCollect)
        {
            Pool.Despawn(objToCollect);
        }
        #endregion
    }
}
