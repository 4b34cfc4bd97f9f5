/*
 * Asset created from the Hub config menu that holds five link strings: main site, support, privacy
 * policy, terms of use and EULA, with values set in the inspector replacing these defaults.
 */
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace HUB.Scripts.Configs
{
    [CreateAssetMenu(fileName = "URLsConfig", menuName = "Hub/Config/URLsConfig")]
    public class URLsConfig : AbstractConfig
    {
        public string dorraniaMainSite = "http://www.studio-games.example";
        public string dorraniaSupport = "http://www.studio-games.example/support";
        public string privacyPolicy = "http://www.studio-games.example/privacy-policy";
        public string termsOfUse = "http://www.studio-games.example/terms-of-use";
        public string eula = "http://www.studio-games.example/eula";
    }
}
