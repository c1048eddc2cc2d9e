using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ST3.Tests
{
    public class ErrorWindowTests
    {
        [Fact]
        public void AnExceptionThatEscapesTheMainFormLeavesTheErrorWindowOpen()
        {
            // A room index that is no number throws in the Main form's constructor. Program.Main
            // then runs the error window, which stays open where an unhandled exception would end
            // the process.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"StarTropics III.exe\" example x");
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            start.EnvironmentVariables["HOME"] = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "error");
            using (Process game = Process.Start(start))
            {
                bool exited = game.WaitForExit(5000);
                if (!exited)
                    game.Kill();
                Assert.False(exited, game.StandardError.ReadToEnd());
            }
        }
    }
}
