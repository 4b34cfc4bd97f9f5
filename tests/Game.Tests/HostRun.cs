using System;
using System.Diagnostics;
using System.IO;

namespace Game.Tests
{
    // Runs the start as a player would: a fresh process fed typed commands, its printed lines returned.
    public static class HostRun
    {
        public static string NewDataDir() => Directory.CreateTempSubdirectory("player-data-").FullName;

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
    }
}
