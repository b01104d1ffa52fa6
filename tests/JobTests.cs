/*
 * Runs the built InstFtdi2.exe end to end and checks either the driver store it leaves behind or
 * the window it shows. Each test gets a random temp root holding a package folder and a System32
 * folder. LayOut must run before Start, and Dispose deletes the root. AssertEnds waits up to a
 * minute for the program to exit by itself. AssertShows kills the program once xdotool finds the
 * named window or gives up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace InstFtdi2.Tests
{
    // Each test starts the built InstFtdi2.exe with mono from its own System32 stand-in; its
    // package folder (the DPInst stand-in, ftdibus.inf, amd64/ftdibus.sys 2.12.28.0) is not on PATH.
    public class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own root.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private string Package => Path.Combine(root, "package");
        private string System32 => Path.Combine(root, "System32");
        private string Store => Path.Combine(System32, "DriverStore\\FileRepository");

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private void LayOut(string installed, bool withDpinst = true)
        {
            string built = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(System32);
            FtdiVersionTests.MakeFtdiSys(Path.Combine(Package, "amd64"), "2.12.28.0");
            // With null the store folder is never created; otherwise one old package folder holds
            // that version.
            if (installed != null) FtdiVersionTests.MakeFtdiSys(Path.Combine(Store, "ftdibus.inf_amd64_old", "amd64"), installed);
            File.Copy(Path.Combine(built, "InstFtdi2.exe"), Path.Combine(Package, "InstFtdi2.exe"));
            File.Copy(Path.Combine(built, "ftdibus.inf"), Path.Combine(Package, "ftdibus.inf"));
            // The same script is copied under both DPInst names; passing false leaves both out, so
            // starting DPInst fails.
            foreach (string name in withDpinst ? new[] { "dpinst-amd64.exe", "dpinst-x86.exe" } : new string[0])
            {
                File.Copy(Path.Combine(built, "dpinst.sh"), Path.Combine(Package, name));
            }
        }

        private Process Start(string argument, string lang = "C")
        {
            // The exe path is quoted because it may contain spaces; an empty argument adds nothing
            // after it.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Package, "InstFtdi2.exe") + "\" " + argument)
            {
                UseShellExecute = false,
                WorkingDirectory = System32,
            };
            // LANG sets the language of the expected texts: C for English, de_DE.UTF-8 for German.
            info.EnvironmentVariables["LANG"] = lang;
            return Process.Start(info);
        }

        // A program that shows a dialog does not end by itself.
        private static void AssertEnds(Process program)
        {
            // The program is killed before the assertion, so a waiting dialog cannot keep it
            // running after the test.
            bool ended = program.WaitForExit(60000);
            if (!ended) program.Kill();
            Assert.True(ended, "the program did not end by itself");
        }

        // Waits for a window named after the text (xdotool), then ends the program.
        private static void AssertShows(Process program, string text)
        {
            // --sync makes xdotool block until a window name matches; the quoted text may contain
            // spaces.
            Process search = Process.Start("xdotool", "search --sync --name \"" + text + "\"");
            bool shown = search.WaitForExit(60000);
            if (!shown) search.Kill();
            if (!program.HasExited) program.Kill();
            Assert.True(shown, "no window shows " + text);
        }

        private string[] InstalledVersions()
        {
            return Directory.GetDirectories(Store).Select(dir => FileVersionInfo.GetVersionInfo(Path.Combine(dir, "amd64", "ftdibus.sys")).FileVersion).OrderBy(v => v).ToArray();
        }

        [Theory]
        [InlineData("/s", null)]
        [InlineData("/s", "2.10.0.0")]
        [InlineData("/qs", null)]
        [InlineData("", null)]
        public void InstallsThePackageBesideWhatIsInstalled(string argument, string installed)
        {
            LayOut(installed);
            AssertEnds(Start(argument));
            Assert.Equal(installed == null ? new[] { "2.12.28.0" } : new[] { installed, "2.12.28.0" }, InstalledVersions());
            // Exactly one ftdibus.inf may exist anywhere in the store, so the package adds one and
            // no duplicate.
            Assert.Single(Directory.GetFiles(Store, "ftdibus.inf", SearchOption.AllDirectories));
        }

        [Fact]
        public void ShowsAlreadyInstalledInGerman()
        {
            LayOut("2.12.28.0");
            AssertShows(Start("", "de_DE.UTF-8"), "Diese oder eine neuere Version ist bereits installiert");
        }

        [Theory]
        [InlineData("/s")]
        [InlineData("uilevel")]
        public void EndsQuietlyWhenInstalled(string argument)
        {
            LayOut("2.14.0.0");
            AssertEnds(Start(argument));
            Assert.Equal(new[] { "2.14.0.0" }, InstalledVersions());
        }

        [Fact]
        public void ShowsTheFailureToStartAMissingDpinst()
        {
            LayOut(null, false);
            AssertShows(Start(""), "Cannot find the specified file");
        }

        [Fact]
        public void EndsQuietlyOnAMissingDpinstUnderUilevel2()
        {
            LayOut(null, false);
            AssertEnds(Start("uilevel:2"));
            // The store is absent from LayOut(null) onwards, so this shows nothing was installed.
            Assert.False(Directory.Exists(Store));
        }
    }
}
