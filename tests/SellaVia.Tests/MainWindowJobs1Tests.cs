using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Launcher.HomePage;
using SellaVia.Cszs.Launcher.HomePage.ChildControl;
using SellaVia.Cszs.Launcher.InvoiceManagement;
using SellaVia.Cszs.Launcher.InvoiceManagement.ChildControl;
using BaseQueryExportControl = SellaVia.ImportInvoiceLauncher.LauncherForm.InvoiceManagement.BaseQueryExportControl;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.Cszs.Launcher.InforTableManager;
using SellaVia.Cszs.Launcher.LauncherForm;
using SellaVia.Cszs.Launcher.MyShortcut;
using SellaVia.Cszs.Launcher.MyShortcut.ChildControl;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.XxbglgjLauncher.From.Control;
using Xunit;
using static SellaVia.Tests.MainWindow;

namespace SellaVia.Tests
{
    /// <summary>Main window jobs L4–L15: each scenario starts the window from a private copy of the install tree and works it through its own classes.</summary>
    public class MainWindowJobs1Tests
    {
        static void Run(string name, bool disk = false, bool kpExe = false) => MainWindow.Run("SellaVia.Tests.MainWindowJobs1Tests." + name, disk, kpExe);

        [Fact] public void L4_DiskInAsksThePasswordThenLogsIn() => Run(nameof(L4), true);
        [Fact] public void L5_HomeTabShowsCompanyStateAndNotices() => Run(nameof(L5), true);
        [Fact] public void L13_DiskInvoicesBackedUpAndUploaded() => Run(nameof(L13), true);
        [Fact] public void L14_QueriesFindTheBackedUpInvoice() => Run(nameof(L14), true);
        [Fact] public void L6_StartsTheInvoicingProgram() => Run(nameof(L6), true, true);
        [Fact] public void L7_MyAppsGroupsAndBuiltInShortcuts() => Run(nameof(L7), true);
        [Fact] public void L15_InfoTableTabFromItsShortcut() => Run(nameof(L15));

        static Control App(CszsLauncherForm f, string guid) =>
            All(Shown<MyShortcutContentControl>(f)).First(c => c.GetType().Name == "OfficeButton" && (c.Tag as MyShortcutMode)?.AppGuid == guid);

        public static void L4(string[] args) => Start(args, f =>
        {
            DiskLogin(f);
            Assert.Contains(Dialogs, d => d.StartsWith("AccessSkpStatementForm") && d.Contains("未设置税务数字证书密码"));
            var home = Shown<HomePageControl>(f);
            Assert.Contains(All(home), c => c.Visible && c.Text == "示例商贸有限公司");
        });

        public static void L5(string[] args) => Start(args, f =>
        {
            DiskLogin(f);
            var info = All(Shown<HomePageControl>(f)).OfType<SkpInforControl>().Single();
            ((SkpFpInfromControl)Get(info, "skpFpInfromControl")).FpLoadBtnControl.LoadAction();
            Until(() => ((Label)Get(info, "clearLab")).Text == "已清卡", "no clear-card state");
            Assert.Equal(new[] { "25", "50", "100" }, All(info).OfType<FpViewInformControl>().Select(v => ((Label)Get(v, "zpLab")).Text));
        });

        /// <summary>Issues one invoice on the disk, then backs the disk's invoices up from the invoice management tab.</summary>
        static InvoiceManagementCtl BackUp(CszsLauncherForm f)
        {
            DiskLogin(f);
            var kp = new T_Fpkj004 { ghdwmc = "购方公司", ghdwsbh = "91330000000000000Y", hjje = "100.00", hjse = "13.00", jshj = "113.00", kpr = "张三", kplx = "0", tspz = "00" };
            var mx = new List<Ifpkj_mx> { new T_Fpkj004_mx { spmc = "办公用品", spsl = "1", dj = "100", je = "100.00", sl = "0.13", se = "13.00", spbm = "1060201070000000000" } };
            var issued = new FPKJReply();
            issued.Decode(SkpFycWorkHelper.MyOperateDisk(kp.EncodeSkpKpXml(Login.RegSkpxx, mx), 2048));
            Assert.Equal("00000000", issued.returncode);
            StartFormPluginHost.GetSingleton().NavigationToModule("发票管理", null);
            Until(() => Shown<InvoiceManagementCtl>(f) != null, "invoice management not shown");
            var sysn = All(Shown<InvoiceManagementCtl>(f)).OfType<SysnDataControl>().Single();
            sysn.GetType().GetMethod("yunBuckBtn_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sysn, new object[] { null, EventArgs.Empty });
            var tip = (Label)Get(sysn, "tipMsgLab");
            Until(() => tip.Text.Contains("执行备份完成"), "backup not finished: " + tip.Text, 60000);
            Assert.Contains("专用发票:1张", tip.Text);
            Assert.Contains("备份成功，完成1张备份", tip.Text);
            return Shown<InvoiceManagementCtl>(f);
        }

        public static void L13(string[] args) => Start(args, f => BackUp(f));

        public static void L14(string[] args) => Start(args, f =>
        {
            var tab = BackUp(f);
            var names = new List<string>();
            var expect = new[] { "", "购方公司", "办公用品", "100.00", "办公用品", "100" };
            for (int i = 1; i <= 5; i++)
            {
                StartFormPluginHost.GetSingleton().NavigationToModule("发票管理", i);
                Until(() => All(tab).OfType<BaseQueryExportControl>().Any(c => c.Visible && c.GetType().Namespace == typeof(SysnDataControl).Namespace), "page " + i + " not shown");
                var q = All(tab).OfType<BaseQueryExportControl>().Single(c => c.Visible && c.GetType().Namespace == typeof(SysnDataControl).Namespace);
                names.Add(q.GetType().Name);
                Click(All(q).OfType<Button>().First(b => b.Text == "查询"));
                Until(() => q.LoadDataGridView.RowCount > 0, q.GetType().Name + " found nothing");
                Assert.True(q.LoadDataGridView.ColumnCount > 0, q.GetType().Name + " has no columns");
                Assert.Contains(expect[i], q.LoadDataGridView.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => "" + c.FormattedValue));
            }
            Assert.Equal(new[] { "CustomerQueryControl", "GoodsQueryControl", "InvoiceQueryControl", "InvoiceQueryDetailsControl", "InvoiceReportControl" }, names);
        });

        static IEnumerable<int> KpProcesses => Directory.GetDirectories("/proc").Where(d =>
        {
            try { return File.ReadAllText(d + "/cmdline").Replace('\\', '/').Contains(Path.GetDirectoryName(Application.StartupPath) + "/kp/kp.exe"); }
            catch (Exception) { return false; }
        }).Select(d => int.Parse(Path.GetFileName(d)));

        public static void L6(string[] args) => Start(args, f =>
        {
            DiskLogin(f);
            var info = All(Shown<HomePageControl>(f)).OfType<SkpInforControl>().Single();
            try
            {
                Click((Control)Get(info, "kpPbBtn"));
                Until(() => KpProcesses.Any(), "kp.exe not started");
            }
            finally
            {
                foreach (int pid in KpProcesses) try { System.Diagnostics.Process.GetProcessById(pid).Kill(); } catch (Exception) { }
            }
        });

        sealed class EditListener : SellaVia.Cszs.SdkCore.PubSubEventEx.ISubscriberMyShortCutEdit
        {
            public readonly List<EditMyShortcutMode> Edits = new List<EditMyShortcutMode>();
            public void HandleMyShortCutEdit(object sender, EventBrokerArgs<EditMyShortcutMode> e) => Edits.Add(e.Data.Message);
        }

        public static void L7(string[] args) => Start(args, f =>
        {
            DiskLogin(f);
            StartFormPluginHost.GetSingleton().NavigationToModule("我的应用", null);
            Until(() => Shown<MyShortcutContentControl>(f) != null, "my apps not shown");
            var groups = All(Shown<MyShortcutContentControl>(f)).OfType<MyShortcutControl>().ToList();
            Assert.Equal(3, groups.Count);
            Click(App(f, "a878a21d-6aea-4640-94d4-7198ba5f29e8"));
            Until(() => Dialogs.Any(d => d.StartsWith("BackupRestoreForm")), "no backup dialog");
            Click(App(f, "fa7da51d-c58e-438b-ae5d-4ca9a9996a28"));
            Until(() => Dialogs.Any(d => d.StartsWith("MoveKpDataForm")), "no move dialog");
            // A user shortcut to a web site, added through its dialog.
            var edits = new EditListener();
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(edits);
            Answer = d =>
            {
                if (!(d is AddEditShortcutForm)) return false;
                var tbs = All(d).OfType<TextBox>().ToList();
                tbs[0].Text = "示例网站";
                tbs[1].Text = "http://www.example.com/";
                Click(All(d).OfType<Button>().First(b => b.Text == "确定"));
                return true;
            };
            var panel = All(groups[0]).OfType<ShortcutBtnFlowLayoutPanel>().First();
            MyShortcutCreateHelper.GetSingleton().AddUserCreateShortCut(panel);
            Until(() => edits.Edits.Count > 0, "no edit published");
            Assert.Equal(EditTypeEnum.AddOrEdit, edits.Edits[0].EditType);
            Assert.Contains(Login.MyShortcutwarper.MyShortcuts, m => m.ShortcutName == "示例网站" && m.IsUserCreate);
            Assert.Contains("示例网站", File.ReadAllText(Login.GetMyShortcutSavePath()));
        });

        public static void L15(string[] args) => Start(args, f =>
        {
            Until(() => Login?.MyShortcutwarper != null && f.Enabled, "no shortcuts loaded");
            StartFormPluginHost.GetSingleton().NavigationToModule("我的应用", null);
            Pump(500);
            var btn = App(f, "9fb749b8-0ba7-4878-bb7a-870de44f4f21");
            Click(btn);
            Pump(500);
            Until(() => Shown<InforTableManagerControl>(f) != null, "info-table tab not shown");
            var tab = Shown<InforTableManagerControl>(f);
            Assert.Single(All(tab).OfType<HomePagControl>());
            // The built-in shortcut only navigates: no program picker follows.
            Pump(1000);
            Assert.DoesNotContain(Dialogs, d => d.StartsWith("SelectAppForm"));
            Click(All(tab).OfType<Button>().First(b => b.Name == "ReturnMainPageBtn"));
            Until(() => Shown<HomePageControl>(f) != null, "return button did not go home");
        });
    }
}
