using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ST3.Tests
{
    public class ErrorWindowTests
    {
        // The game's file name without ".exe", which is also its window's name.
        const string GameName = "StarTropics III";

        static Process StartGame(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + GameName + ".exe\" " + arguments);
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            return Process.Start(start);
        }

        /// <summary>
        /// Runs xdotool for at most the given seconds and returns what it printed. It is run again
        /// while it fails (exit code 1), as it does when the X server does not take its connection.
        /// </summary>
        static string XDo(int seconds, string arguments)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (true)
            {
                ProcessStartInfo start = new ProcessStartInfo("timeout", Math.Max(1, seconds - (int)clock.Elapsed.TotalSeconds) + " xdotool " + arguments);
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                using (Process xdotool = Process.Start(start))
                {
                    string output = xdotool.StandardOutput.ReadToEnd();
                    xdotool.WaitForExit();
                    if (xdotool.ExitCode != 1 || clock.Elapsed.TotalSeconds >= seconds)
                        return output.Trim();
                }
                System.Threading.Thread.Sleep(200);
            }
        }

        [Fact]
        public void ACorruptCustomDungeonOpensTheErrorWindowWhoseOkEndsTheGame()
        {
            if (Directory.Exists(TestFiles.DungeonsFolder))
                Directory.Delete(TestFiles.DungeonsFolder, true);
            Directory.CreateDirectory(TestFiles.DungeonsFolder);
            File.WriteAllText(Path.Combine(TestFiles.DungeonsFolder, "broken.st3"), "not gzip");
            using (Process game = StartGame(""))
            {
                // Play Custom Dungeon and pick the only dungeon, with the default keys. Loading it
                // throws in the game loop, after the music thread has started.
                XDo(20, "search --sync --onlyvisible --name \"^" + GameName + "$\" windowfocus --sync key --delay 300 p Down p p");
                string ok = XDo(20, "search --sync --onlyvisible --name \"Error Message$\" search --sync --onlyvisible --name ^OK$");
                if (ok != "")
                    XDo(5, "mousemove --window " + ok + " 10 10 click 1");
                bool exited = game.WaitForExit(5000);
                if (!exited)
                    game.Kill();
                Assert.NotEqual("", ok);
                Assert.True(exited);
            }
        }

        [Fact]
        public void ADungeonStartedByNameAloneStartsInItsFirstArea()
        {
            // Loading leaves the last area current; starting in this one, with no rooms, fails.
            TestFiles.WriteDungeon("first_area", TestFiles.AreaXml("First", "Dungeon", "One", "One",
                TestFiles.RoomXml("One", -1, -1, "2, 2, 2", "0, 0, 0")) + TestFiles.AreaXml("Last", "Dungeon", "", "", ""));
            using (Process game = StartGame("first_area"))
            {
                string error = XDo(10, "search --sync --onlyvisible --name \"Error Message$\"");
                bool running = !game.HasExited;
                if (running)
                    game.Kill();
                Assert.Equal("", error);
                Assert.True(running);
            }
        }
    }
}
