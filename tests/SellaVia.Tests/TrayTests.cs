using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using SellaVia.Common.Util.WindowServer;
using Xunit;

namespace SellaVia.Tests
{
    /// <summary>One release published with the publishing tool (P1) from a build tree, on Debian's pyftpdlib under /update/cszs.</summary>
    public sealed class Release : IDisposable
    {
        /// <summary>
        /// The release notes typed into the tool; tests expect them in the manifest's PublishDes
        /// and in the text the tray shows.
        /// </summary>
        public const string Notes = "托盘新版说明";
        readonly FtpServer _ftp = new FtpServer();
        public string FtpDir => _ftp.Dir;
        public int Port => _ftp.Port;
        /// <summary>
        /// The tree the tool ran in; after publishing it holds the released apps and the tool's
        /// dump, and tests copy it as an up-to-date install.
        /// </summary>
        internal readonly TrayTree Build;

        public Release()
        {
            // An object whose constructor throws is never handed out, so nothing else could
            // dispose the server; it is disposed here before rethrowing.
            try { Build = Publish(Port); }
            catch (Exception) { Dispose(); throw; }
        }

        TrayTree Publish(int port)
        {
            var build = new TrayTree(port, true);
            TrayTree.Stub(build.P("TtLauncher", "TtLauncher.exe"), "1.0.1.0");
            // Marker files in both SystemFolders let tests see that applying the release copied
            // each app's settings folder.
            File.WriteAllText(build.P("TtTray", "SystemFolder", "notice.txt"), "tray notice");
            File.WriteAllText(build.P("TtUpdate", "SystemFolder", "notice.txt"), "updater notice");
            // The user's clicks: 生成; the tray tab's version emptied, 压缩发布, 是 to the warning; the version again, the release notes, 压缩发布.
            build.Start("SellaViaCszsPackagingTool", "", "MainForm|wait|publishDesTb;MainForm|click|CopyCreatBtn;MainForm|wait|compublishBtn;" +
                "MainForm|text|versionTb@财税助手托盘服务=;MainForm|click|compublishBtn;SellaViaMessageForm|accept;MainForm|text|versionTb@财税助手托盘服务=1.0.0.0;" +
                "MainForm|text|publishDesTb=" + Notes + ";MainForm|click|compublishBtn");
            // KillAll runs before the assert, so the tool is stopped whether or not the completion
            // text appeared within 240 s.
            bool done = TrayTree.WaitFor(() => build.Dump.Contains("完成应用程序压缩成7z升级补丁发布"), 240);
            build.KillAll();
            Assert.True(done, build.Dump);
            var output = build.P("升级布署目录-安装包");
            foreach (var f in Directory.GetFiles(output, "*", SearchOption.AllDirectories))
            {
                // The path relative to the output folder is kept; e.g. ".../升级布署目录-安装包/a/b.7z"
                // becomes FtpDir/update/cszs/a/b.7z.
                var to = Path.Combine(FtpDir, "update", "cszs", f.Substring(output.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            return build;
        }

        /// <summary>
        /// Maps a published file name, after the per-run renaming by N, to where it sits on the FTP
        /// site.
        /// </summary>
        public string Site(string file) => Path.Combine(FtpDir, "update", "cszs", TrayTree.N(file));

        public void Dispose()
        {
            _ftp.Dispose();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one Release and share it across every test here.
    /// </summary>
    public class TrayTests : IClassFixture<Release>
    {
        readonly Release _release;

        public TrayTests(Release release) { _release = release; }

        [Fact]
        public void P1_ThePublishingToolWritesEachAppsArchivesAndManifest()
        {
            var dump = _release.Build.Dump;
            // The warning raised by the emptied version must come before completion; a missing
            // warning gives -1 and fails the range check as well.
            Assert.InRange(dump.IndexOf("无版本信息"), 0, dump.IndexOf("完成应用程序压缩成7z升级补丁发布"));
            var tray = JObject.Parse(File.ReadAllText(_release.Site("TtTray.vs")));
            Assert.Equal("1.0.0.0", (string)tray["AppVesion"]);
            Assert.Equal(Release.Notes, (string)tray["PublishDes"]);
            Assert.Equal("1.0.1.0", (string)JObject.Parse(File.ReadAllText(_release.Site("TtLauncher.vs")))["AppVesion"]);
            // Single also requires exactly one manifest entry for the tray exe.
            var exe = tray["UpdateFileList"].Single(f => (string)f["RelativePath"] == TrayTree.N("TtTray/TtTray.exe"));
            Assert.Equal(TrayTree.Md5(_release.Build.P("TtTray", "TtTray.exe")), (string)exe["FileMd5"]);
            // Each listed file must have its archive, RelativePath plus ".7z", under the folder
            // named by PublishVersionFolder.
            foreach (var f in tray["UpdateFileList"])
                Assert.True(File.Exists(Path.Combine(_release.Site((string)tray["PublishVersionFolder"]), f["RelativePath"] + ".7z")), (string)f["RelativePath"]);
        }

        [Fact]
        public void T1_T11_TheTrayStartsTheLauncherClearsOldLogsAndExitsWhenIdle()
        {
            // A copy of the build is already at the released versions, so the tray finds nothing
            // new and can go idle.
            using (var tree = new TrayTree(_release.Build))
            {
                foreach (var app in new[] { "TtTray", "TtLauncher" })
                {
                    Directory.CreateDirectory(tree.P(app, "logs"));
                    File.WriteAllText(tree.P(app, "logs", "old.log"), "");
                    // Logs aged 40 and 2 days: after the run only the older is gone, so the
                    // cut-off lies between those ages.
                    File.SetLastWriteTime(tree.P(app, "logs", "old.log"), DateTime.Now.AddDays(-40));
                    File.WriteAllText(tree.P(app, "logs", "recent.log"), "");
                    File.SetLastWriteTime(tree.P(app, "logs", "recent.log"), DateTime.Now.AddDays(-2));
                }
                var p = tree.Start("TtTray");
                // The tray must quit on its own within 120 s.
                Assert.True(p.WaitForExit(120000), tree.Log());
                Assert.Equal(0, p.ExitCode);
                Assert.Contains("启动Tt下载服务,1.0.0.0", tree.Log());
                Assert.Contains("未检测到新版本", tree.Log());
                // The trailing "\n" makes this match only a launcher run whose whole argument list
                // is the Hex(1) command.
                Assert.Contains("args=" + TrayTree.Hex(1) + "\n", tree.Runs);
                foreach (var app in new[] { "TtTray", "TtLauncher" })
                {
                    Assert.False(File.Exists(tree.P(app, "logs", "old.log")));
                    Assert.True(File.Exists(tree.P(app, "logs", "recent.log")));
                }
            }
        }

        [Fact]
        public void T1_ADamagedAppIsReinstalledWithoutAsking()
        {
            using (var tree = new TrayTree(_release.Build))
            {
                var vs = tree.P("TtLauncher", "TtLauncher.vs");
                // Zeroing every FileMd5 makes the installed launcher fail its integrity check.
                File.WriteAllText(vs, Regex.Replace(File.ReadAllText(vs), "\"FileMd5\": *\"[0-9a-f]+\"", "\"FileMd5\": \"00000000000000000000000000000000\""));
                // The script closes the message window that warns about the program directory; its
                // text is checked in the dump below.
                tree.Start("TtTray", "", "SellaViaMessageForm|close");
                Assert.True(TrayTree.WaitFor(() => tree.Log().Contains("未安装->1.0.1.0") && File.Exists(vs), 120), tree.Log());
                Assert.Contains("检测到你可能没有将程序目录", tree.Dump);
                // The reinstalled manifest must equal the published one byte for byte.
                Assert.Equal(File.ReadAllText(_release.Site("TtLauncher.vs")), File.ReadAllText(vs));
                Assert.Contains(TrayTree.Md5(tree.P("TtLauncher", "TtLauncher.exe")), File.ReadAllText(vs));
            }
        }

        [Fact]
        public void T3_T4_U1_TheTrayLooksUpDownloadsAndAppliesTheReleaseAndTheUpdaterAppliesTheTray()
        {
            using (var vendor = new VendorStandIn("--ftp 127.0.0.1:" + _release.Port + " --ftp-user sellavia --ftp-pass sellavia --ftp-dir /update/cszs/"))
            using (var tree = new TrayTree(1))
            {
                // Only the address the vendor gives works (the configured port is 1); one archive is half downloaded.
                var cfg = tree.P("TtTray", "SystemFolder", "AppUpdateConfig.json");
                // AppCode cszs matches the update/cszs folder on the FTP site.
                File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("\"AppCode\": \"\"", "\"AppCode\": \"cszs\""));
                var archive = Directory.GetFiles(_release.FtpDir, TrayTree.N("TtLauncher.exe.7z"), SearchOption.AllDirectories).Single();
                Directory.CreateDirectory(tree.P("AutoUpdate", "DownFolder", "TtLauncher"));
                // The first 700 bytes stand for an interrupted download; "继续下载:" in the log shows
                // it resumed from this file.
                File.WriteAllBytes(tree.P("AutoUpdate", "DownFolder", "TtLauncher", "TtLauncher.exe.7z.hytemp"), File.ReadAllBytes(archive).Take(700).ToArray());
                // The child process takes its environment when it starts, so the proxy is set only
                // around Start and cleared at once for the test process.
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + vendor.Port);
                try { tree.Start("TtTray", "", "CheckVersionForm|click|updateBtn"); }
                finally { Environment.SetEnvironmentVariable("http_proxy", null); }

                // "未检测到新版本" is logged only after the update has been applied and the check runs
                // again; a timeout prints both apps' logs.
                Assert.True(TrayTree.WaitFor(() => tree.Log().Contains("未检测到新版本"), 240), tree.Log() + tree.Log("TtUpdate"));
                Assert.Contains("继续下载:", tree.Log());
                Assert.Contains("完成所有升级文件下载，验证文件通过", tree.Log());
                Assert.Contains("发布说明：" + Release.Notes, tree.Dump);
                Assert.Equal("updater notice", File.ReadAllText(tree.P("TtUpdate", "SystemFolder", "notice.txt")));
                Assert.Contains("v1.0.1.0 args=", tree.Runs);
                Assert.Equal("tray notice", File.ReadAllText(tree.P("TtTray", "SystemFolder", "notice.txt")));
                // The tray exe, stubbed by Start for the script, must be replaced by the released
                // bytes.
                Assert.Equal(TrayTree.Md5(_release.Build.P("TtTray", "TtTray.exe")), TrayTree.Md5(tree.P("TtTray", "TtTray.exe")));
                Assert.Equal("1.0.0.0", (string)JObject.Parse(File.ReadAllText(tree.P("TtTray", "TtTray.vs")))["AppVesion"]);
                Assert.Contains("启动财税助手更新服务0.0.0.0,1.0.0.0", tree.Log("TtUpdate"));
                Assert.Contains("财税助手托盘服务:0.9.0.0->1.0.0.0", tree.Log("TtUpdate"));
            }
        }

        /// <summary>The tray downloads the release and is stopped; its saved state says the apply was under way.</summary>
        static void CutOffAtApply(TrayTree tree)
        {
            tree.Start("TtTray");
            Assert.True(TrayTree.WaitFor(() => tree.Log().Contains("完成所有升级文件下载，验证文件通过"), 120), tree.Log());
            // The processes are stopped first, so the tray cannot overwrite the state file after
            // it is edited below.
            tree.KillAll();
            var state = tree.P("TtTray", "DownloaderState.json");
            var j = JObject.Parse(File.ReadAllText(state));
            j["BaseStateStep"]["StateStepId"] = 70;
            File.WriteAllText(state, j.ToString());
        }

        [Fact]
        public void T5_AnInterruptedApplyIsResumedOnceAtTheNextStart()
        {
            using (var tree = new TrayTree(_release.Port))
            {
                CutOffAtApply(tree);
                tree.Start("TtTray");
                Assert.True(TrayTree.WaitFor(() => File.Exists(tree.P("TtTray", "SystemFolder", "notice.txt")) && tree.Runs.Contains("v1.0.1.0"), 180), tree.Log());
                Assert.Contains("恢复中断：", tree.Log());
                // Exactly one pass through the apply handler: the resume must not run it twice.
                Assert.Single(Regex.Matches(tree.Log(), "正在处理：SellaVia.CommonApp.TrayApp.StateHandler.ApplyUpDateFilesHandler"));
                Assert.Equal("updater notice", File.ReadAllText(tree.P("TtUpdate", "SystemFolder", "notice.txt")));
            }
        }

        [Fact]
        public void T5_AnApplyThatFailsPartwayIsRolledBack()
        {
            using (var tree = new TrayTree(_release.Port))
            {
                CutOffAtApply(tree);
                // The updater's settings folder can't be made again: a file has its name. It is met after the updater's .vs file.
                Directory.Delete(tree.P("TtUpdate", "SystemFolder"), true);
                File.WriteAllText(tree.P("TtUpdate", "SystemFolder"), "");
                tree.Start("TtTray");
                // A timeout fails the test.
                Assert.True(TrayTree.WaitFor(() => tree.Log().Contains("需要回滚回老版本"), 180), tree.Log());
                // Gives the rollback up to 30 s to finish; the version read afterwards is what the
                // test checks.
                TrayTree.WaitFor(() => tree.Log().Contains("回滚旧版本成功"), 30);
                // After the rollback, the updater's manifest is back at its old version.
                Assert.Equal("0.9.0.0", (string)JObject.Parse(File.ReadAllText(tree.P("TtUpdate", "TtUpdate.vs")))["AppVesion"]);
            }
        }

        [Fact]
        public void T6_T7_TheDownloadListAndTheCheckByHand()
        {
            using (var tree = new TrayTree(_release.Port))
            {
                // 暂不更新 on the new-version windows (four of them: Shown runs twice under Mono, see the report), then 查看下载列表 and 获取最新版本.
                tree.Start("TtTray", TrayTree.Hex(1), "CheckVersionForm|wait|updateBtn;*CheckVersionForm|click|cancelBtn;" +
                    "BaseTrayForm|click|downListBtn;DownManageForm|wait;BaseTrayForm|click|CheckVerionBtn");
                Assert.True(TrayTree.WaitFor(() => tree.Log().Contains("有新版本，开始获取更新信息"), 120), tree.Log() + tree.Dump);
                // The hash code in the dump line may be negative, hence "-?".
                Assert.Matches("form TrayForm -?[0-9]+ enabled=True visible=True", tree.Dump);
                // The driver writes each grid row as the form name, a tab, then the cell values
                // joined by "|".
                var rows = tree.Dump.Split('\n').Where(l => l.StartsWith("DownManageForm\t")).ToList();
                Assert.Contains(rows, r => r.StartsWith("DownManageForm\t财税助手托盘服务|1.0.0.0|") && r.Contains("|100|"));
                Assert.Contains(rows, r => r.StartsWith("DownManageForm\t财税助手|1.0.1.0|") && r.Contains("|100|"));
            }
        }

        [Fact]
        public void T8_AboutListsTheInstalledVersions()
        {
            using (var tree = new TrayTree(_release.Port))
            {
                // An empty script still makes Start stub the exe, so the driver runs and dumps the
                // About window's grid without taking any step.
                tree.Start("TtTray", TrayTree.Hex(202), "");
                Assert.True(TrayTree.WaitFor(() => tree.Dump.Contains("QueryAppVersionForm\t财税助手托盘服务|0.9.0.0|"), 90), tree.Dump);
                Assert.Contains("QueryAppVersionForm\t财税助手|1.0.0.0|", tree.Dump);
            }
        }

        [Fact]
        public void T9_TheProxyModeIsSaved()
        {
            using (var tree = new TrayTree(_release.Port))
            {
                tree.Start("TtTray", TrayTree.Hex(203), "AgrentSetForm|index|dzfpPrintComb=1;AgrentSetForm|click|button2");
                Assert.True(TrayTree.WaitFor(() => tree.Dump.Contains("保存成功"), 90), tree.Dump);
                // Spaces are removed so the check holds however the JSON is indented.
                Assert.Contains("\"AgrentMode\":1", File.ReadAllText(tree.P("AgrentConfig.json")).Replace(" ", ""));
            }
        }

        [Fact]
        public void T10_NotificationServiceStartAndExitCommands()
        {
            using (var tree = new TrayTree(_release.Port))
            {
                // DataLen in Hex is the data's length in characters.
                tree.Start("TtTray", TrayTree.Hex(201, "{\"Subject\":\"测试通知\",\"Body\":\"通知正文\"}"), "");
                Assert.True(TrayTree.WaitFor(() => tree.Dump.Contains("通知正文"), 90), tree.Dump);
                tree.KillAll();
                tree.Start("TtTray", TrayTree.Hex(204));
                Assert.True(TrayTree.WaitFor(() => tree.Runs.Contains("args=" + TrayTree.Hex(204) + "\n"), 90), tree.Runs);
                tree.KillAll();
                var p = tree.Start("TtTray", TrayTree.Hex(205));
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
                // The last start line of the log is used, and its first 24 characters are parsed
                // as the start time.
                var started = DateTime.Parse(tree.Log().Split('\n').Last(l => l.Contains("启动Tt下载服务")).Substring(0, 24));
                // Command 205 must end the tray within a second of its start entry.
                Assert.True(p.ExitTime - started < TimeSpan.FromSeconds(1), started + " " + p.ExitTime);
            }
        }

        /// <summary>
        /// Records whether OnStart ran, so the test can see that StartServer reached it.
        /// </summary>
        class ProbeService : BaseWindowsServer
        {
            public bool Started;
            protected override void OnStart(string[] args) { Started = true; }
        }

        [Fact]
        public void W1_AServiceClassStartsInConsoleMode()
        {
            // Mono's UserInteractive is always false, so BaseWsLauncher's console branch is out of reach here.
            Assert.True(InstarllHelper.IsRunningAsConsole(new[] { "-console" }));
            var service = new ProbeService();
            service.StartServer();
            Assert.True(service.Started);
        }
    }
}
