using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    // Runs the start as a player would: a fresh process fed typed commands, its printed lines returned.
    // Its saves are the data folder's PlayerPrefs file: each value a JSON text under its key, as the game writes them.
    public static class HostRun
    {
        // A new data folder, holding the given saves if any.
        public static string NewDataDir(params (string key, JsonNode value)[] saves)
        {
            string dir = Directory.CreateTempSubdirectory("player-data-").FullName;
            if (saves.Length > 0) Save(dir, saves);
            return dir;
        }

        public static string Run(string commands, string dataDir = null)
        {
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            info.Environment["PLAYER_DATA_DIR"] = dataDir ?? NewDataDir();
            using var process = Process.Start(info);
            var error = process.StandardError.ReadToEndAsync();
            process.StandardInput.Write(commands.Replace("\r", ""));
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output + error.Result;
        }

        public static void InOrder(string log, params string[] parts)
        {
            int at = 0;
            foreach (string part in parts)
            {
                at = log.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(at >= 0, $"'{part}' missing or out of order in:\n{log}");
            }
        }

        // The number each match of the pattern captures, in log order.
        public static int[] Numbers(string log, string pattern) =>
            Regex.Matches(log, pattern).Select(m => int.Parse(m.Groups[1].Value)).ToArray();

        private static string PrefsFile(string dir) => Path.Combine(dir, "PlayerPrefs.json");

        public static JsonNode Saved(string dir, string key) => JsonNode.Parse((string)JsonNode.Parse(File.ReadAllText(PrefsFile(dir)))[key]);

        // Writes the saves over those of the same keys, keeping the others.
        public static void Save(string dir, params (string key, JsonNode value)[] saves)
        {
            string file = PrefsFile(dir);
            var prefs = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) : new JsonObject();
            foreach (var (key, value) in saves) prefs[key] = value.ToJsonString();
            File.WriteAllText(file, prefs.ToJsonString());
        }

        // A wallet save ("currency_data") holding these amounts.
        public static JsonNode Currencies(params (string id, int amount)[] amounts) =>
            new JsonObject { ["list"] = new JsonArray(amounts.Select(c => (JsonNode)new JsonObject { ["id"] = c.id, ["amount"] = c.amount }).ToArray()) };

        // The saved amount of a currency, -1 when the wallet has none.
        public static int Wallet(string dir, string id) =>
            Saved(dir, "currency_data")["list"].AsArray().Where(c => (string)c["id"] == id).Select(c => (int)c["amount"]).DefaultIfEmpty(-1).First();
    }
}
