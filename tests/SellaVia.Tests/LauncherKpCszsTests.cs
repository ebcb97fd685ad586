using System.IO;
using System.Threading;
using Xunit;

namespace SellaVia.Tests
{
    public class LauncherKpCszsTests
    {
        /// <summary>A kp folder as the invoicing program leaves it, and a tray program that records its start.</summary>
        static string MakeInstall(bool withKpExe, bool withCompanyData, out string marker)
        {
            var root = TestPaths.NewTempDir();
            var kp = Path.Combine(root, "kp");
            Directory.CreateDirectory(kp);
            File.Copy(Path.Combine(TestPaths.Install, "kp", "LauncherKpCszs.exe"), Path.Combine(kp, "LauncherKpCszs.exe"));
            if (withKpExe) File.WriteAllText(Path.Combine(kp, "kp.exe"), "");
            for (int i = 0; i < 10; i++) File.WriteAllText(Path.Combine(kp, "file" + i + ".dll"), "");
            if (withCompanyData)
            {
                Directory.CreateDirectory(Path.Combine(kp, "123456789012345"));
                File.WriteAllText(Path.Combine(kp, "123456789012345", "cc.dat"), "");
            }
            var tray = Path.Combine(root, "SellaViaCszsTray");
            Directory.CreateDirectory(tray);
            marker = Path.Combine(root, "tray-started");
            var trayExe = Path.Combine(tray, "SellaViaCszsTray.exe");
            File.WriteAllText(trayExe, "#!/bin/sh\ntouch '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + trayExe + "\"").WaitForExit();
            return kp;
        }

        [Fact]
        public void K1_StartsTheTrayFromACompleteKpFolder()
        {
            var kp = MakeInstall(true, true, out var marker);
            var p = TestPaths.StartMono(Path.Combine(kp, "LauncherKpCszs.exe"));
            Assert.True(p.WaitForExit(60000));
            for (int i = 0; i < 50 && !File.Exists(marker); i++) Thread.Sleep(100);
            Assert.True(File.Exists(marker));
        }

        [Fact]
        public void K1_WithoutKpExeStopsWithItsMessageAndStartsNothing()
        {
            var kp = MakeInstall(false, true, out var marker);
            var p = TestPaths.StartMono(Path.Combine(kp, "LauncherKpCszs.exe"));
            // The message box holds the program until the user closes it; the tray is never started.
            Assert.False(p.WaitForExit(8000));
            p.Kill();
            Assert.False(File.Exists(marker));
        }
    }
}

namespace SellaVia.Tests
{
    public class TestRunnerTests
    {
        public static void StartupPathScenario(string[] args) =>
            Assert.Equal(args[0], System.Windows.Forms.Application.StartupPath);

        [Fact]
        public void ScenariosRunWithTheProgramFolderAsStartupPath()
        {
            var folder = TestPaths.NewTempDir();
            TestPaths.RunIn(folder, "SellaVia.Tests.TestRunnerTests.StartupPathScenario", 60000, folder);
        }
    }
}
