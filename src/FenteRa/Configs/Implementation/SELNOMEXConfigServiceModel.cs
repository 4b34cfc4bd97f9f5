/*
 * Implements IConfigService by forwarding to the static HConfigs lookups; this is the config
 * service MetaInstaller binds.
 */
using SELNOMEX.Utils.Configs.API;
using FenteRa.Configs.Api;
using System.Collections.Generic;
using System.Linq;

namespace FenteRa.Configs.Implementation
{
    public class SELNOMEXConfigServiceModel : IConfigService
    {
        public T Get<T>() where T : AbstractConfig
        {
            return HConfigs.GetConfig<T>();
        }


        public List<T> GetAll<T>() where T : AbstractConfig
        {
            // ToList gives each caller its own list.
            return HConfigs.GetConfigs<T>().ToList();
        }
    }
}
