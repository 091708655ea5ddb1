/*
 * Runs the player program as a separate dotnet process on a phone folder of its own. Each call
 * pipes text commands into the player's standard input and returns everything it printed. Tests
 * assert on that output and on the PlayerPrefs.json the player saves. The server starts lazily on
 * the first NewPhone call, and every phone of the class is prepared against it. A second Play on
 * the same folder is a new process, so it acts as a restart of the game with the state the first
 * run saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Runs that span the program's start: the player run as ./play runs it, on a phone folder of its own,
    /// against a server stand-in of this class.
    /// </summary>
    [Collection("game")]
    public class PlayerRunTests
    {
        /// <summary>
        /// Lazy so the server is started once, on first use, in a folder of its own; Value is the
        /// string StartServer returns, and Prepare hands it to every phone.
        /// </summary>
        private static readonly Lazy<string> Port = new Lazy<string>(() => GameFixture.StartServer(NewFolder()));

        private static string NewFolder()
        {
            // A dashless GUID keeps every run's folder apart from the others.
            return Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
        }

        private static string NewPhone()
        {
            string folder = NewFolder();
            GameFixture.Prepare(folder, Port.Value);
            return folder;
        }

        // the player's output for these commands on folder
        private static string Play(string folder, params string[] commands)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "player.dll " + folder)
            {
                WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true,
            };
            using (Process player = Process.Start(start))
            {
                foreach (string command in commands)
                {
                    player.StandardInput.WriteLine(command);
                }
                // Closing standard input marks the end of the commands. Output is read to its end
                // before WaitForExit, so a full output pipe cannot hold the player up.
                player.StandardInput.Close();
                string output = player.StandardOutput.ReadToEnd();
                player.WaitForExit();
                return output;
            }
        }

        private static string Saved(string folder, string field)
        {
            // Takes the first integer, optionally negative, after the field name and any non-word
            // characters, as in "field": 12. It returns an empty string when the field is absent.
            return Regex.Match(File.ReadAllText(Path.Combine(folder, "PlayerPrefs.json")), field + @"\W+(-?\d+)").Groups[1].Value;
        }

        [Fact]
        public void GuideBuildsTwoTanksThenDraggingOneOntoTheOtherMergesThem()
        {
            string screen = Play(NewPhone(), "frames 150", "click UIRoot/DefaultPlus1(Clone)/Guide/Click", "frames 30",
                "click UIRoot/DefaultPlus1(Clone)/Guide/Click", "frames 300",
                "drag UIRoot/Default(Clone)/TowerMain/Defense/Twrs/Tank1_1 UIRoot/Default(Clone)/TowerMain/Defense/Twrs/Tank0_1", "frames 60", "screen");

            // Exactly one tank path in the screen dump carries the asterisk, so the two tanks
            // became one: Tank0_1 at level 2.
            Assert.Single(Regex.Matches(screen, @"Tank\d_\d \*"));
            Assert.Matches(@"Tank0_1 \*\n\s+level\n\s+txLevel ""2""", screen);
            Assert.Contains("NameText \"Lv2 ", screen);
        }

        [Fact]
        public void BoardAndFreeTanksCarryOverARestartWithTheTimeAway()
        {
            string phone = NewPhone();
            Play(phone, "frames 150", "click UIRoot/DefaultPlus1(Clone)/Guide/Click", "frames 30", "click UIRoot/DefaultPlus1(Clone)/Guide/Click", "frames 30");
            // After the guide's two clicks the saved waitTwrCount reads 8.
            Assert.Equal("8", Saved(phone, "waitTwrCount"));

            // 25 s away: two free tanks back (one each FREE_TANK_CD)
            string prefs = Path.Combine(phone, "PlayerPrefs.json");
            // Subtracting TimeSpan.FromSeconds(25).Ticks, which is 250,000,000 ticks, moves the
            // saved recovery time back. The restarted run must then show the two board tanks and a
            // saved count of 10.
            long ticks = long.Parse(Saved(phone, "recoverWaitTicks")) - TimeSpan.FromSeconds(25).Ticks;
            File.WriteAllText(prefs, Regex.Replace(File.ReadAllText(prefs), @"(recoverWaitTicks\W+)\d+", "${1}" + ticks));
            string screen = Play(phone, "frames 150", "screen");

            Assert.Equal(2, Regex.Matches(screen, @"Tank\d_\d \*").Count);
            Assert.Equal("10", Saved(phone, "waitTwrCount"));
        }

        [Fact]
        public void UpdateTableOverridesTheShippedOne()
        {
            string phone = NewPhone();
            // Keeps the #tank header line, then every following line up to the next line starting
            // with #; tanks[1] is the first data row.
            string[] tanks = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Bytes", "PublicTableData.bytes"))
                .SkipWhile(line => line != "#tank").TakeWhile((line, i) => i == 0 || !line.StartsWith("#")).ToArray();
            string[] first = tanks[1].Split('\t');
            // Column 9 of the first row is set to 123. The screen must then show 123 as the
            // BuyTank price, which it can only take from the updatetable.bytes in the archive
            // folder for the running version.
            first[9] = "123";
            tanks[1] = string.Join("\t", first);
            File.WriteAllLines(Path.Combine(phone, "archive", UnityEngine.Application.version, "updatetable.bytes"), tanks);

            Assert.Matches(@"BuyTank \*\n(.*\n)*?\s+Price\n\s+Value ""123""", Play(phone, "frames 150", "screen"));
        }

        [Fact]
        public void MusicTurnedOffInTheSettingsStaysOffAfterARestart()
        {
            string phone = NewPhone();
            const string setting = "click UIRoot/DefaultPlus2(Clone)/Setting/Bg/";
            Play(phone, "frames 150", "click UIRoot/Default(Clone)/TowerMain/Top/SettingBtn", "frames 20",
                setting + "Content/Music/Btn", "frames 10", setting + "CloseBtn", "frames 20");

            // The second run is a new process on the same folder, so the muted music can only come
            // from what the first run saved.
            Assert.DoesNotContain("audio Bgm", Play(phone, "frames 150", "screen"));
        }

        [Fact]
        public void BackKeyQuitsTheGame()
        {
            string output = Play(NewPhone(), "frames 150", "key escape", "screen");

            Assert.Contains("QuitApp", output);
            // No "> screen" echo in the output means the command after the escape key was never
            // reached.
            Assert.DoesNotContain("> screen", output);
        }
    }
}
