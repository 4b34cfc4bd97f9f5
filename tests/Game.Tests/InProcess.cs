using System.Collections;
using System.Linq;
using System.Reflection;
using Core.Application;
using FenteRa.Api;
using Host;
using SELNOMEX.Utils.Configs.API;
using StandIn;
using Xunit;

namespace Game.Tests
{
    // In-process tests share the engine stand-in's static state: they run alone, one after another.
    [CollectionDefinition("Player", DisableParallelization = true)]
    public class PlayerCollection
    {
    }

    // A fresh player inside the test process, for the tests that drive the stand-in directly.
    public static class InProcess
    {
        // A new (or the given) data folder, the stand-in reset, the static caches of MApi and App (facades,
        // profile, configs) dropped and the config registry emptied, so they bind to this boot, not an earlier test's.
        public static void Fresh(string dataDir = null)
        {
            System.Environment.SetEnvironmentVariable("PLAYER_DATA_DIR", dataDir ?? HostRun.NewDataDir());
            foreach (var cache in new[] { typeof(MApi), typeof(App) }.SelectMany(t => t.GetFields(BindingFlags.NonPublic | BindingFlags.Static)).Where(f => !f.IsLiteral))
                cache.SetValue(null, null);
            ((IList)typeof(HConfigs).GetField("configs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            Player.Reset();
        }

        // Boots to the hub as the start does.
        public static void BootToHub()
        {
            Fresh();
            Scenes.RegisterAll();
            Player.Boot("GAMELOADER");
            Player.Advance(3f);
        }
    }
}
