/*
 * Gives static-API callers the data service, for reading and writing values by path, and the
 * config service, for typed config assets. Both services are resolved once when the object is
 * built. Every method forwards its arguments unchanged.
 */
using System.Collections.Generic;
using FenteRa.Data.Api;
using FenteRa.Configs.Api;
using SELNOMEX.Utils.Configs.API;
using JetBrains.Annotations;
using Zenject;

namespace FenteRa.Api
{
    public class MUtils
    {
        private readonly IDataService dataService;
        private readonly IConfigService configService;

        public MUtils(DiContainer container)
        {
            dataService = container.Resolve<IDataService>();
            configService = container.Resolve<IConfigService>();
        }

        public T GetData<T>(string path)
        {
            return dataService.GetData<T>(path);
        }

        /// <summary>
        /// The data argument comes before the path, which is the reverse of the order GetData takes
        /// its arguments.
        /// </summary>
        public void SaveData<T>(T data, string path)
        {
            dataService.SaveData<T>(data, path);
        }

        public T GetConfig<T>() where T : AbstractConfig
        {
            return configService.Get<T>();
        }

        public List<T> GetConfigs<T>() where T : AbstractConfig
        {
            return configService.GetAll<T>();
        }
    }
}
