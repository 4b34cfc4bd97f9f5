/*
 * Loads every AbstractConfig asset from the Resources root once, at construction, and groups them
 * by exact runtime type so Get and GetAll become dictionary lookups.
 */
using FenteRa.Configs.Api;
using SELNOMEX.Utils.Configs.API;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteRa.Configs.Implementation
{
    public class ConfigServiceModel : IConfigService
    {
        /// <summary>
        /// Keyed by concrete type, not base type, so asking for a base class finds none of its
        /// subclasses.
        /// </summary>
        private readonly Dictionary<Type, List<AbstractConfig>> configs = new Dictionary<Type, List<AbstractConfig>>();

        public ConfigServiceModel()
        {
            LoadAll();
        }

        private void LoadAll()
        {
            foreach (var conf in UnityEngine.Resources.LoadAll<AbstractConfig>(string.Empty))
            {
                var type = conf.GetType();
                configs.TryGetValue(type, out var list);
                if (list == null)
                {
                    configs[type] = new List<AbstractConfig>();
                }

                configs[type].Add(conf);
            }
        }

        public T Get<T>() where T : AbstractConfig
        {
            configs.TryGetValue(typeof(T), out var list);
            // Null when no asset of exactly type T was loaded, and with several the first one
            // loaded wins; GetAll likewise returns null rather than an empty list.
            return list?.FirstOrDefault() as T;
        }

        public List<T> GetAll<T>() where T : AbstractConfig
        {
            configs.TryGetValue(typeof(T), out var list);
            return list?.Cast<T>().ToList();
        }
    }
}
