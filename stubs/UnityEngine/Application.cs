// Stand-in for UnityEngine's Application (Unity engine, not available here). platform is settable
// (Android by default) so a test can play an iOS device; opening a URL prints it.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public static bool isEditor => false;

        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }
}
