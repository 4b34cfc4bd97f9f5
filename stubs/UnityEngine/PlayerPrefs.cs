// Stand-in for UnityEngine's PlayerPrefs (Unity engine, not available here): kept in
// $PLAYER_DATA_DIR/PlayerPrefs.json (default ./PlayerData), written by Save; StandIn.Player calls Reload and Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath =>
            Path.GetFullPath(Path.Combine(Environment.GetEnvironmentVariable("PLAYER_DATA_DIR") ?? "PlayerData", "PlayerPrefs.json"));

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    Reload();
                }
                return values;
            }
        }

        // Drops unsaved changes and reads the file again (the folder is looked up anew).
        internal static void Reload()
        {
            string file = FilePath;
            values = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                : new Dictionary<string, string>();
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value;

        public static void DeleteKey(string key) => Values.Remove(key);

        public static void DeleteAll() => Values.Clear();

        /// <summary>
        /// Only this call writes the file, so values not saved are lost when the process ends;
        /// Unity, by contrast, also writes preferences to disk when the application quits.
        /// </summary>
        public static void Save()
        {
            string file = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }
    }
}
