// Stand-in for the assets a Unity build holds by path (Unity player, not available here): the start
// registers objects (prefabs) that Resources.Load then returns.
using System.Collections.Generic;

namespace StandIn
{
    public static class Assets
    {
        private static readonly Dictionary<string, UnityEngine.Object> registered = new Dictionary<string, UnityEngine.Object>();

        public static void Register(string path, UnityEngine.Object asset) => registered[path] = asset;

        internal static bool TryGet(string path, out UnityEngine.Object asset) => registered.TryGetValue(path, out asset);
    }
}
