using UnityEngine;

namespace SELNOMEX.Utils.Configs.API
{
    /// <summary>
    /// Base of every config asset that HConfigs registers.
    /// </summary>
    public abstract class AbstractConfig : ScriptableObject
    {
    }
}
