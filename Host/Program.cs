/*
 * Runs the game from a script of commands. Main ties the game clock to simulated time, registers
 * the scenes and boots the loader scene. It then hands each script line to Run until the input
 * ends or the player quits. Run maps the first word to a Player call, an InputState call or one of
 * the Commands, and reads numbers in invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using StandIn;
using UnityEngine;

namespace Host
{
    // The Unity player's part: loads the first scene, runs frames on simulated time and turns typed
    // commands (one a line, from the file named by the first argument or else stdin) into input.
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The game's wall clock moves with simulated time, from the machine's time at the start.
            DateTime started = DateTime.UtcNow;
            // Example: 90 simulated seconds in, the clock reads the start time plus 90 seconds,
            // whatever the real time is.
            Shared.Energy.EnergyController.Clock = () => started.AddSeconds(Time.realtimeSinceStartup);
            // Scenes must be registered before Boot loads the first one by name.
            Scenes.RegisterAll();
            Player.Boot("GAMELOADER");
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while (!Player.HasQuit && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines and lines starting with # are skipped, so scripts can carry
                // comments.
                if (line.Length > 0 && !line.StartsWith("#"))
                {
                    // RemoveEmptyEntries lets words be separated by several spaces.
                    Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                }
            }
            // Also reached when the input ends without a quit command.
            Player.Quit();
            return 0;
        }

        /// <summary>
        /// Invariant culture makes "0.5" parse the same on any locale. Text that is not a number
        /// throws FormatException, and a missing word throws earlier, at the array index.
        /// </summary>
        private static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// Joins the remaining words with single spaces, so "click Play Button" gives the name
        /// "Play Button".
        /// </summary>
        private static string Rest(string[] words, int from) => string.Join(" ", words[from..]);

        private static void Run(string[] words)
        {
            switch (words[0])
            {
                case "wait":
                    Player.Advance(Num(words[1]));
                    break;
                case "press":
                    InputState.Press(new Vector2(Num(words[1]), Num(words[2])));
                    break;
                case "drag":
                    InputState.Drag(new Vector2(Num(words[1]), Num(words[2])));
                    break;
                case "release":
                    InputState.Release();
                    break;
                case "pause":
                    Player.SetPaused(true);
                    break;
                case "resume":
                    Player.SetPaused(false);
                    break;
                case "quit":
                    Player.Quit();
                    break;
                case "click":
                    Commands.Click(Rest(words, 1));
                    break;
                case "toggle":
                    Commands.Toggle(Rest(words, 1));
                    break;
                case "slide":
                    // The last word is the value and the words in between form the name: "slide
                    // Music Volume 0.5" gives "Music Volume" and 0.5.
                    Commands.Slide(string.Join(" ", words[1..^1]), Num(words[^1]));
                    break;
                case "ui":
                    Commands.Ui();
                    break;
                case "dev":
                    Commands.Dev(Rest(words, 1));
                    break;
                case "back":
                    // back is sent as an Escape key press.
                    InputState.KeyDown(KeyCode.Escape);
                    break;
                default:
                    Console.WriteLine($"Unknown command: {string.Join(" ", words)}");
                    break;
            }
        }
    }
}
