using System.Collections.Generic;
using UnityEngine;

namespace SELNOMEX.Utils.Configs.API
{
    /// <summary>
    /// The list of configs that ConfigInitializer registers at boot.
    /// </summary>
    public class MasterConfig : ScriptableObject
    {
        [SerializeField] private List<AbstractConfig> configs = new List<AbstractConfig>();

        public List<AbstractConfig> GetAll()
        {
            return configs;
        }
    }
}
