using System.Collections.Generic;
using System.Linq;

namespace SELNOMEX.Utils.Configs.API
{
    /// <summary>
    /// Registry of the configs added at boot. Unlike ConfigServiceModel, which files configs by
    /// their exact type, every lookup here also matches subclasses.
    /// </summary>
    public static class HConfigs
    {
        private static readonly List<AbstractConfig> configs = new List<AbstractConfig>();

        public static void AddConfigs(List<AbstractConfig> newConfigs)
        {
            configs.AddRange(newConfigs);
        }

        public static T GetConfig<T>() where T : AbstractConfig
        {
            return configs.OfType<T>().FirstOrDefault();
        }

        public static IEnumerable<T> GetConfigs<T>() where T : AbstractConfig
        {
            return configs.OfType<T>();
        }

        public static IEnumerable<T> GetConfigsByBaseClass<T>() where T : AbstractConfig
        {
            return GetConfigs<T>();
        }
    }
}
