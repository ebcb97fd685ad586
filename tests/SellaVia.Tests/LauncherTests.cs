using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonPluginCore.Core;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.RunCheckUpdate;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Launcher.LauncherForm;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.Notice;
using Xunit;
using static SellaVia.Tests.MainWindow;

namespace SellaVia.Tests
{
    /// <summary>Jobs L1–L3 and L25: the main window started the way its Program.Main starts it, in a private copy of the install tree.</summary>
    public class LauncherTests
    {
        /// <summary>
        /// The name must match a public static method of this class taking string[].
        /// </summary>
        static void RunScenario(string name) => MainWindow.Run("SellaVia.Tests.LauncherTests." + name);

        [Fact] public void L1_StartRunsTheChecksAndOpensTheWindow() => RunScenario("L1Scenario");
        [Fact] public void L2_LoadsEveryPlugin() => RunScenario("L2Scenario");
        [Fact] public void L3_SwitchesTabsByButtonAndByName() => RunScenario("L3Scenario");
        [Fact] public void L25_TrayMenuPopUpsAndExitNotice() => RunScenario("L25Scenario");

        /// <summary>
        /// Joins the full type names of the visible controls in the plugin panel; with one tab
        /// shown this is a single name.
        /// </summary>
        static string Visible(CszsLauncherForm f) =>
            string.Join(",", f.PuginPanle.Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.GetType().FullName));

        /// <summary>The first start on a new machine: no PC ID, so the splash stores one and restarts; the window comes up in the restarted process.</summary>
        [Fact]
        public void L1_FirstStartRegistersThePcAndRestarts()
        {
            var root = TestPaths.NewTempDir();
            var folder = TestPaths.CopyProgram(Path.Combine(TestPaths.Install, "SellaViaCszsLauncher"), root, "SellaViaCszsLauncher");
            TestPaths.CopyProgram(Path.Combine(TestPaths.Install, "kp"), root, "kp");
            using (var vendor = new VendorStandIn())
            {
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + vendor.Port);
                try
                {
                    var first = TestPaths.StartMono(Path.Combine(folder, "SellaViaCszsLauncher.exe"));
                    // The first process must end by itself, with exit code 0, after starting its
                    // successor.
                    Assert.True(first.WaitForExit(120000), "the first start did not end");
                    Assert.Equal(0, first.ExitCode);
                    string started = null;
                    // started stays null until some log line contains "启动,"; the wait allows 120
                    // s.
                    Assert.True(TrayTree.WaitFor(() => (started = Directory.Exists(Path.Combine(folder, "logs")) ? Directory.GetFiles(Path.Combine(folder, "logs"))
                        .SelectMany(File.ReadAllLines).FirstOrDefault(l => l.Contains("启动,")) : null) != null, 120), "no window after the restart");
                    // The found line must end with pcGuid: and a 36-character lower-case GUID.
                    Assert.Matches("pcGuid:[0-9a-f-]{36}$", started);
                    // The restarted process is still running from the copied folder.
                    Assert.NotEmpty(Running.Matching(folder + "/SellaViaCszsLauncher.exe"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("http_proxy", null);
                    // Kills every process started from the temporary tree, the restarted window
                    // included.
                    Running.Kill(root);
                }
            }
        }

        public static void L1Scenario(string[] args)
        {
            string msg = "";
            // The version file is read from the folder the scenario runs in.
            var vs = PublishFileVs.LoadSoftVersion(Application.StartupPath + "/SellaViaCszsLauncher.vs", ref msg);
            Assert.Equal("1.0.0.0", vs.AppVesion);
            Start(args, f =>
            {
                // After the start, every check finds nothing left to repair.
                Assert.Equal("", SystemCheckHelper.CheckIsOk());
                Assert.Equal("", AppSetUpHelper.CheckIsHaveUpdate());
                Assert.Equal("", SystemUpdate.CheckIsHaveUpdate());
                Assert.Equal("", DbUpdateHelper.GetSingleton().CheckIsHaveUpdate());
                Assert.Equal("", MyShortcutUpdateHelper.CheckIsHaveUpdate());
                Assert.Equal("正式版", StartFormPluginHost.GetSingleton().PublishAppConfig.VersionName);
                Assert.Equal("api.vendor.example:8280", CszsParamConfig.HttpApiHost);
                Assert.Equal("1.0.0.0", StartFormPluginHost.GetSingleton().AppVsion);
            });
        }

        public static void L2Scenario(string[] args) => Start(args, f =>
        {
            var tabs = PluginLoader.TablePlugins;
            Assert.Equal(new[] { "首页", "我的应用", "导入开票", "远程服务", "支付查询", "发票管理", "信息表管理" }, tabs.Select(p => p.PluginInfo.Name));
            // Tabs must come in ascending Index order; equal indexes are allowed.
            for (int i = 1; i < tabs.Count; i++) Assert.True(tabs[i - 1].PluginInfo.Index <= tabs[i].PluginInfo.Index);
            // Sorting by Left reads the toolbar from left to right; only three of the seven tabs
            // have buttons.
            Assert.Equal(new[] { "首页", "我的应用", "远程服务" }, f.toolPanle.Controls.Cast<Control>().OrderBy(c => c.Left).Select(c => c.Text));
            Assert.Equal(5, PluginLoader.ServerPlugins.Count);
            Assert.Contains("用户登录验证服务", PluginLoader.SubClientPlugins.Select(p => p.PluginInfo.Name));
        });

        public static void L3Scenario(string[] args) => Start(args, f =>
        {
            // Cleared so only this scenario's switches are recorded; the first switch adds "-首页".
            Heard.Tabs.Clear();
            var btn = f.toolPanle.Controls.Cast<Control>().First(c => c.Text == "我的应用");
            // Calls the protected OnClick by reflection, as a real click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(btn, new object[] { EventArgs.Empty });
            // Pumping lets the queued tab switch finish before the panel is read.
            Pump(500);
            Assert.Equal("SellaVia.Cszs.Launcher.MyShortcut.MyShortcutContentControl", Visible(f));
            StartFormPluginHost.GetSingleton().NavigationToModule("发票管理", null);
            Pump(500);
            Assert.EndsWith(".InvoiceManagementCtl", Visible(f));
            StartFormPluginHost.GetSingleton().NavigationToModule("支付查询", null);
            Pump(500);
            Assert.Equal("SellaVia.Cszs.Launcher.RushServerPay.QueryRushServerPayControl", Visible(f));
            // The form also navigates when given the plugin object itself.
            f.NavigationToModule(PluginLoader.TablePlugins.First(p => p.PluginInfo.Name == "远程服务"));
            Pump(500);
            Assert.Equal("SellaVia.Cszs.Launcher.RemoteService.RemoteServiceControl", Visible(f));
            // Each switch records leaving the old tab, then entering the new one.
            Assert.Equal("-首页 +我的应用 -我的应用 +发票管理 -发票管理 +支付查询 -支付查询 +远程服务", string.Join(" ", Heard.Tabs));
        });

        public static void L25Scenario(string[] args) => Start(args, f =>
        {
            Assert.True(f.notifyIcon.Visible);
            // The tray text is the product name followed by the version.
            Assert.Equal("财税助手1.0.0.0", f.notifyIcon.Text);
            f.ShowContextMenuAction();
            // The menu is read from the private field contextMenu.
            var menu = (ContextMenuStrip)typeof(CszsLauncherForm).GetField("contextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            Assert.True(menu.Visible);
            Assert.Equal(new[] { "财税助手设置", "电票小助手设置", "检测更新", "文件下载中心", "问题反馈" },
                menu.Items.Cast<ToolStripItem>().Where(i => i is ToolStripMenuItem).Select(i => i.Text));
            menu.Close();
            CszsNotifacionHelper.PopMsgQueue.Enqueue(new UseNotifactionMode(null, new NotifactionMode { Subject = "t", Body = "b" }));
            // Waits at most 40 × 50 ms = 2 s for the queued message to open a SystemPopoForm.
            for (int i = 0; i < 40 && !Application.OpenForms.OfType<SystemPopoForm>().Any(); i++) Pump(50);
            Assert.True(Application.OpenForms.OfType<SystemPopoForm>().Any(), "no pop-up within 2 s");
            // Closing the window publishes the exit notice that Heard records.
            f.Close();
            Assert.Equal("退出系统", Heard.Exit);
        });
    }
}
