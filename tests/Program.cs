using System;

namespace clippit.Tests
{
    // Runs NUnit on this exe in this process and AppDomain, so that Application.StartupPath
    // is the folder clippit.exe, its icons and config.txt stand in.
    static class Program
    {
        [STAThread]
        static int Main()
        {
            // The runner's return code becomes the exit code, so a failed run is visible to
            // whatever launched the tests.
            return NUnit.ConsoleRunner.Runner.Main(new string[] {
                typeof(Program).Assembly.Location, "-domain:None", "-noresult", "-nologo" });
        }
    }
}
