// Stand-in for the config of the maker's HBI analytics backend (not available here): only the sku that every event carries.
// It lives in src, not stubs/, because it is an AbstractConfig that the configs registry loads.
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace SELNOMEX.AnalyticsHBI.Implementation
{
    public class HBIAnalyticsConfig : AbstractConfig
    {
        [SerializeField] private string sku;

        public string Sku => sku;
    }
}
