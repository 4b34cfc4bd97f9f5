// Stand-in for UnityEngine's Debug (Unity engine, not available here): each message is one console line.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Always true in this stub, while Unity returns false in a player built without the
        /// development option.
        /// </summary>
        public static bool isDebugBuild => true;

        public static void Log(object message) => Console.WriteLine(Text(message));

        public static void LogFormat(string format, params object[] args) => Log(Format(format, args));

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + Text(message));

        public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));

        public static void LogErrorFormat(string format, params object[] args) => LogError(Format(format, args));

        public static void LogException(Exception exception) =>
            Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message);

        private static string Text(object message) => message?.ToString() ?? "Null";

        private static string Format(string format, object[] args) => args.Length == 0 ? format : string.Format(format, args);
    }
}
