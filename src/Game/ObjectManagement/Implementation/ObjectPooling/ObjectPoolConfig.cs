using System;
using System.Collections.Generic;
using SELNOMEX.Utils.Configs.API;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.ObjectManagement.Implementation.ObjectPooling
{
    /// <summary>
    /// Prewarm counts per prefab and whether misses raise them.
    /// </summary>
    [CreateAssetMenu(fileName = "ObjectPoolConfig", menuName = "Gameplay/Config/Object Pool Config")]
    public class ObjectPoolConfig : AbstractConfig
    {
        /// <summary>
        /// Specifies if this pool if automatically filled or it will follow strictly the defined setup.  
        /// </summary>
        public PoolMode poolMode;
        
        /// <summary>
        /// Defines what amount of objects should be prewarmt for each pool.
        /// </summary>
        [TableList]
        public List<PrewarmObject> prewarmObjects = new List<PrewarmObject>();
    }
    
    /// <summary>
    /// How many copies of a prefab to create up front.
    /// </summary>
    [Serializable]
    public class PrewarmObject
    {
        public int amount;
        public GameObject prefab;
    }
}
