/*
 * Runs the installed LauncherKpCszs.exe under Mono from a temporary kp folder that MakeInstall
 * builds beside a copy of the tray program. The tests decide whether the tray started by looking
 * for its start line in the tray copy's logs. With kp.exe present, the launcher exits and the tray
 * logs its start. Without kp.exe, the launcher stays on its message and the tray logs nothing.
 * TestRunnerTests checks that TestPaths.RunIn gives a scenario its folder as StartupPath.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SellaVia.Tests
{
    public class LauncherKpCszsTests
    {
        /// <summary>A kp folder as the invoicing program leaves it, beside a copy of the installed tray; returns the kp folder.</summary>
        static string MakeInstall(bool withKpExe, bool withCompanyData, out string trayLogs)
        {
            var root = TestPaths.NewTempDir();
            var kp = Path.Combine(root, "kp");
            Directory.CreateDirectory(kp);
            File.Copy(Path.Combine(TestPaths.Install, "kp", "LauncherKpCszs.exe"), Path.Combine(kp, "LauncherKpCszs.exe"));
            if (withKpExe) File.WriteAllText(Path.Combine(kp, "kp.exe"), "");
            for (int i = 0; i < 10; i++) File.WriteAllText(Path.Combine(kp, "file" + i + ".dll"), "");
            if (withCompanyData)
            {
                // The company data is a folder under kp holding an empty cc.dat.
                Directory.CreateDirectory(Path.Combine(kp, "123456789012345"));
                File.WriteAllText(Path.Combine(kp, "123456789012345", "cc.dat"), "");
            }
            trayLogs = Path.Combine(TestPaths.CopyProgram(Path.Combine(TestPaths.Install, "SellaViaCszsTray"), root, "SellaViaCszsTray"), "logs");
            // Old logs from the copied tree are removed, so TrayLogged sees only this run.
            if (Directory.Exists(trayLogs)) Directory.Delete(trayLogs, true);
            return kp;
        }

        static bool TrayLogged(string trayLogs) =>
            Directory.Exists(trayLogs) && Directory.GetFiles(trayLogs, "*.log").Any(f => File.ReadAllText(f).Contains("启动财税助手下载服务"));

        [Fact]
        public void K1_StartsTheTrayFromACompleteKpFolder()
        {
            var kp = MakeInstall(true, true, out var trayLogs);
            try
            {
                var p = TestPaths.StartMono(Path.Combine(kp, "LauncherKpCszs.exe"));
                // The launcher must end within 60 s; the tray is then awaited for up to 60 more.
                Assert.True(p.WaitForExit(60000));
                // The real tray runs from its own folder and logs its start there.
                Assert.True(TrayTree.WaitFor(() => TrayLogged(trayLogs), 60), "tray did not log its start");
            }
            finally { Running.Kill(Path.GetDirectoryName(kp)); }
        }

        [Fact]
        public void K1_WithoutKpExeStopsWithItsMessageAndStartsNothing()
        {
            var kp = MakeInstall(false, true, out var trayLogs);
            var p = TestPaths.StartMono(Path.Combine(kp, "LauncherKpCszs.exe"));
            // The message box holds the program until the user closes it; the tray is never started.
            Assert.False(p.WaitForExit(8000));
            p.Kill();
            // Checked right after the kill, so the tray had 8 s to log a start.
            Assert.False(TrayLogged(trayLogs));
        }
    }
}

namespace SellaVia.Tests
{
    public class TestRunnerTests
    {
        /// <summary>
        /// Run in the started process: args[0] is the folder the test passed, and a mismatch throws
        /// there.
        /// </summary>
        public static void StartupPathScenario(string[] args) =>
            Assert.Equal(args[0], System.Windows.Forms.Application.StartupPath);

        [Fact]
        public void ScenariosRunWithTheProgramFolderAsStartupPath()
        {
            var folder = TestPaths.NewTempDir();
            // The folder goes in twice: once as the program folder, once as the scenario's first
            // argument.
            TestPaths.RunIn(folder, "SellaVia.Tests.TestRunnerTests.StartupPathScenario", 60000, folder);
        }
    }
}
