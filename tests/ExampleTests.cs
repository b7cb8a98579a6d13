/*
 * Checks that Example.exe, run under mono on DATA.xml in the test output folder, keeps running for
 * at least eight seconds.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace GALRIVAN.PrintingDesign.Tests
{
    public class ExampleTests
    {
        [Fact]
        public void ExampleStartsOverItsData()
        {
            string folder = System.AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo start = new ProcessStartInfo("mono", "Example.exe DATA.xml");
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            Process process = Process.Start(start);

            // A process still alive after 8000 ms is killed so that it does not outlive the test.
            bool ended = process.WaitForExit(8000);
            if (!ended)
            {
                process.Kill();
            }
            // An early exit fails the test and shows the process's standard error as the message.
            Assert.False(ended, process.StandardError.ReadToEnd());
        }
    }
}
