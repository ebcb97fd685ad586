/*
 * Runs main-window scenarios in two halves. Each xUnit fact calls Run with a scenario name and
 * flags for a disk or a kp.exe, and that starts the launcher from a private copy. Inside that
 * process, the static method of the same name runs through Start and drives the window from the UI
 * thread. Most scenarios begin with DiskLogin, navigate by module name through the plugin host,
 * press controls by reflection or Click, and poll with Until. Shared state lives in MainWindow's
 * statics: Port for the vendor service, Dialogs for every dialog seen and Answer for filling a
 * dialog in instead of cancelling it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using SellaVia.CommonPluginCore.Event;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UseLoadMsg;
using SellaVia.Cszs.Launcher.RemoteService;
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.GDISkin.Controls.ListBoxControl;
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
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.XxbglgjLauncher.From.Control;
using Xunit;
using static SellaVia.Tests.MainWindow;

namespace SellaVia.Tests
{
    /// <summary>Main window jobs L4–L15: each scenario starts the window from a private copy of the install tree and works it through its own classes.</summary>
    public class MainWindowJobs1Tests
    {
        /// <summary>
        /// The full class name is prefixed so MainWindow.Run finds the matching static scenario
        /// below. nameof gives just the short name, such as "L4", so a fact and its scenario must
        /// share it.
        /// </summary>
        static void Run(string name, bool disk = false, bool kpExe = false) => MainWindow.Run("SellaVia.Tests.MainWindowJobs1Tests." + name, disk, kpExe);

        /// <summary>
        /// L5 and L6 also ask for the kp.exe copy; L15 is the only scenario started with no disk.
        /// </summary>
        [Fact] public void L4_DiskInAsksThePasswordThenLogsIn() => Run(nameof(L4), true);
        [Fact] public void L5_HomeTabShowsCompanyStateAndNotices() => Run(nameof(L5), true, true);
        [Fact] public void L12_RemoteServiceShowsTheRegionsSupport() => Run(nameof(L12), true);
        [Fact] public void L13_DiskInvoicesBackedUpAndUploaded() => Run(nameof(L13), true);
        [Fact] public void L14_QueriesFindTheBackedUpInvoice() => Run(nameof(L14), true);
        [Fact] public void L6_StartsTheInvoicingProgram() => Run(nameof(L6), true, true);
        [Fact] public void L7_MyAppsGroupsAndBuiltInShortcuts() => Run(nameof(L7), true);
        [Fact] public void L15_InfoTableTabFromItsShortcut() => Run(nameof(L15));

        /// <summary>
        /// Finds a shortcut button on the visible my-apps page by the AppGuid of the MyShortcutMode
        /// kept in its Tag. First throws when no such OfficeButton exists, so the page must already
        /// be shown.
        /// </summary>
        static Control App(CszsLauncherForm f, string guid) =>
            All(Shown<MyShortcutContentControl>(f)).First(c => c.GetType().Name == "OfficeButton" && (c.Tag as MyShortcutMode)?.AppGuid == guid);

        public static void L4(string[] args) => Start(args, f =>
        {
            DiskLogin(f);
            // The cancelled password dialog must have carried the message that no certificate
            // password is set.
            Assert.Contains(Dialogs, d => d.StartsWith("AccessSkpStatementForm") && d.Contains("未设置税务数字证书密码"));
            var home = Shown<HomePageControl>(f);
            Shot(f, "home");
            Assert.Contains(All(home), c => c.Visible && c.Text == "示例商贸有限公司");
        });

        /// <summary>Gives the vendor stand-in data (its /test/put).</summary>
        static void Put(string section, string key, string json)
        {
            // Proxy is null so the request goes directly to the local port instead of through the
            // default proxy Background set. UTF8 keeps the Chinese texts intact, and with key null
            // the query names only the section.
            using (var wc = new WebClient { Proxy = null, Encoding = Encoding.UTF8 })
                wc.UploadString("http://127.0.0.1:" + Port + "/test/put?section=" + section + (key == null ? "" : "&key=" + key), json);
        }

        /// <summary>An announcement of the vendor stand-in's: for the taxpayer nsrsbh, or public when it is "".</summary>
        static void Notice(string id, string text, DateTime at, string nsrsbh, bool modified = true)
        {
            var t = at.ToString("yyyy-MM-dd HH:mm:ss");
            // Built by string concatenation, so text must hold no quote or backslash. With
            // modified false, MODIFY_DATE is left out and PUB_DATE is followed directly by nsrsbh.
            Put("messages", null, "{\"MSG_ID\":\"" + id + "\",\"TITLE\":\"" + text + "\",\"SUMMARY\":\"" + text + "\",\"HTML_PATH\":\"/msg/" + id + ".html\",\"MSG_TYPE\":\"1\"," +
                "\"CLI_VIEW_TYPE\":\"0\",\"PUB_DATE\":\"" + t + (modified ? "\",\"MODIFY_DATE\":\"" + t : "") + "\",\"nsrsbh\":\"" + nsrsbh + "\"}");
        }

        public static void L5(string[] args)
        {
            // A public notice, never modified, is there before the window starts, for its anonymous login.
            Port = int.Parse(args[0]);
            // Port is parsed ahead of Start only so Put can reach the vendor service now; Start
            // parses the same args[0] again.
            Notice("m0", "公开公告", DateTime.Now.AddMinutes(-1), "", false);
            Start(args, L5Home);
        }

        static void L5Home(CszsLauncherForm f)
        {
            // The list box is a private field. Single throws unless the home page holds exactly
            // one announcement control.
            var list = (MessageListBox)Get(All(Shown<HomePageControl>(f)).OfType<AnnouncementControl>().Single(), "messageListBox");
            Func<string[]> rows = () => list.Items.Cast<ParseMessageEventArgs>().Select(i => i.Body).ToArray();
            // SequenceEqual also fails if the public notice appears twice, so this checks it is
            // shown exactly once.
            Until(() => Login.LoginType == LoginTypeEnum.Anonymous && rows().SequenceEqual(new[] { "公开公告" }), "not the public notice once while anonymous");
            // Addressed to the taxpayer number DiskLogin's user carries, so it is expected only
            // after the disk login.
            Notice("m5", "公告五", DateTime.Now, "91110000000000000X");
            DiskLogin(f);
            var home = Shown<HomePageControl>(f);
            Shot(f, "home");
            var info = All(home).OfType<SkpInforControl>().Single();
            ((SkpFpInfromControl)Get(info, "skpFpInfromControl")).FpLoadBtnControl.LoadAction();
            Until(() => ((Label)Get(info, "clearLab")).Text == "已清卡", "no clear-card state");
            // The counts are compared in the depth-first order All yields the three view controls.
            Assert.Equal(new[] { "25", "50", "100" }, All(info).OfType<FpViewInformControl>().Select(v => ((Label)Get(v, "zpLab")).Text));
            // Online once the heartbeat is answered; the kp version read from kp's update log when its label is clicked.
            Until(() => ((Control)Get(home, "OnLineState")).BackColor == Color.Green, "not shown online");
            var kpLab = (Label)Get(home, "kpLab");
            // Before the click the label holds only its placeholder.
            Assert.Equal("...", kpLab.Text);
            // In the copied tree, kp's folder is a sibling of the program folder, as
            // MainWindow.Run lays it out.
            var log = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "kp", "UpdateTmp", "log");
            Directory.CreateDirectory(log);
            // Written in GB2312; only the KHD_BB value reaches the label, with its prefix, as
            // checked below.
            File.WriteAllText(Path.Combine(log, "update.log"), "{\"KHD_BB\":\"V2.0.45\",\"NSRSBH\":\"x\"}", Encoding.GetEncoding("gb2312"));
            Click(kpLab);
            Assert.Equal("开票软件版本号：V2.0.45", kpLab.Text);
            // The latest announcement opens in the notice dialog, then shows and stays stored as read.
            Until(() => rows().SequenceEqual(new[] { "公告五", "公开公告" }), "not the own and the public notice after the disk login");
            // Newest first, so item 0 is the taxpayer's notice m5.
            Func<ParseMessageType> state = () => ((ParseMessageEventArgs)list.Items[0]).MessageType;
            Assert.Equal(ParseMessageType.UnReadText, state());
            // Setting SelectedIndex shows the notice dialog modally, so by the next line the
            // closer timer has already logged and cancelled it.
            list.SelectedIndex = 0;
            Assert.Contains(Dialogs, d => d.StartsWith("SystemNoticeForm") && d.Contains("公告五"));
            Assert.Equal(ParseMessageType.ReadText, state());
            // A fresh BaseMsgBussiness loads the stored messages again, so this checks the read
            // mark was saved and not only displayed.
            var stored = new BaseMsgBussiness(Login, "1");
            stored.LoadGeneralMsgs(Login);
            Assert.True(stored.GeneralMsgs.Single(m => m.Id == "m5").IsRead);
        }

        public static void L12(string[] args) => Start(args, f =>
        {
            // The key is the tax office code DiskLogin's user carries. Both comma-separated qq
            // numbers are expected below as separate combo items.
            Put("help", "11101050000", "{\"qq\":\"10001,10002\",\"qqlx\":\"2\",\"fwdh\":\"400-800-1234\",\"gzsjsm\":\"工作日9:00-17:00\"}");
            DiskLogin(f);
            // The vendor knows the company once the heartbeat has put it online.
            Until(() => Login.LoginReplyWarper?.result == true, "not online");
            StartFormPluginHost.GetSingleton().NavigationToModule("远程服务", null);
            Until(() => Shown<RemoteServiceControl>(f) != null, "remote service tab not shown");
            var r = Shown<RemoteServiceControl>(f);
            Click((Control)Get(r, "queryBtn"));
            var hot = (Label)Get(r, "hotLab");
            // The label stays empty until the reply arrives. It then joins the company name with
            // the hotline.
            Until(() => hot.Text != "", "no hotline");
            Assert.Equal("示例商贸有限公司服务热线：400-800-1234", hot.Text);
            Assert.Equal("示例商贸有限公司上线时间：工作日9:00-17:00", ((Label)Get(r, "workTimeLab")).Text);
            // Several personal IM numbers: the user picks one and confirms; the chat opens in the tab.
            var qq = (ComboBox)Get(r, "QqComb");
            // Sorted first, so the combo's own item order is not part of the check.
            Assert.Equal(new[] { "10001", "10002" }, qq.Items.Cast<string>().OrderBy(x => x));
            var helper = (Control)Get(r, "helperBtn");
            Assert.True(qq.Visible && helper.Visible);
            qq.SelectedItem = "10002";
            Click(helper);
            // A single embedded browser after the click shows the chat opened inside the tab.
            Assert.Single(All(r).OfType<WebBrowser>());
        });

        /// <summary>Issues one invoice on the disk, then backs the disk's invoices up from the invoice management tab.</summary>
        static InvoiceManagementCtl BackUp(CszsLauncherForm f)
        {
            DiskLogin(f);
            // One line whose totals agree: amount 100.00 plus tax 13.00 at rate 0.13 gives 113.00.
            var kp = new T_Fpkj004 { ghdwmc = "购方公司", ghdwsbh = "91330000000000000Y", hjje = "100.00", hjse = "13.00", jshj = "113.00", kpr = "张三", kplx = "0", tspz = "00" };
            var mx = new List<Ifpkj_mx> { new T_Fpkj004_mx { spmc = "办公用品", spsl = "1", dj = "100", je = "100.00", sl = "0.13", se = "13.00", spbm = "1060201070000000000" } };
            var issued = new FPKJReply();
            // Encodes the invoice with the disk's registration data and sends it through the disk
            // library; Decode then parses the reply.
            issued.Decode(SkpFycWorkHelper.MyOperateDisk(kp.EncodeSkpKpXml(Login.RegSkpxx, mx), 2048));
            // All zeros is the only return code accepted as success.
            Assert.Equal("00000000", issued.returncode);
            StartFormPluginHost.GetSingleton().NavigationToModule("发票管理", null);
            Until(() => Shown<InvoiceManagementCtl>(f) != null, "invoice management not shown");
            var sysn = All(Shown<InvoiceManagementCtl>(f)).OfType<SysnDataControl>().Single();
            // Calls the private button handler directly with a null sender instead of clicking.
            sysn.GetType().GetMethod("yunBuckBtn_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sysn, new object[] { null, EventArgs.Empty });
            var tip = (Label)Get(sysn, "tipMsgLab");
            // Backup is given up to a minute. The tip text must end with one special invoice
            // counted and backed up.
            Until(() => tip.Text.Contains("执行备份完成"), "backup not finished: " + tip.Text, 60000);
            Assert.Contains("专用发票:1张", tip.Text);
            Assert.Contains("备份成功，完成1张备份", tip.Text);
            Shot(f, "invoices");
            // Returns the tab so L14 can query what was just backed up.
            return Shown<InvoiceManagementCtl>(f);
        }

        public static void L13(string[] args) => Start(args, f => BackUp(f));

        public static void L14(string[] args) => Start(args, f =>
        {
            var tab = BackUp(f);
            var names = new List<string>();
            var exported = new List<string>();
            // Export folder beside the program folder, created before any save dialog points into
            // it.
            string target = null, dir = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "exports");
            Directory.CreateDirectory(dir);
            // Mono's save dialog: the path typed in, then Save (its check of the folder it shows, kept from earlier runs, off).
            Answer = d =>
            {
                // Only Mono's file dialog form is answered. Any other dialog returns false, and
                // the closer cancels it.
                if (d.GetType().Name != "DialogForm") return false;
                // The form's owner field holds the FileDialog that built it. target is read when
                // the dialog opens, so it must be set before each export button is pressed.
                var fd = (FileDialog)Get(d, "owner");
                fd.CheckPathExists = false;
                Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd);
                ((ComboBox)field("fileNameComboBox")).Text = target;
                // Posted instead of clicked at once, so the Save click runs after this timer tick
                // has returned.
                d.BeginInvoke(new Action(((Button)field("openSaveButton")).PerformClick));
                return true;
            };
            // Indexed by page number 1 to 5, with slot 0 unused. For example, page 2's grid and
            // exports must contain the product name.
            var expect = new[] { "", "购方公司", "办公用品", "100.00", "办公用品", "100" };
            for (int i = 1; i <= 5; i++)
            {
                // The second argument picks the page inside the invoice management tab.
                StartFormPluginHost.GetSingleton().NavigationToModule("发票管理", i);
                // A page counts as shown once a visible query-export control from
                // SysnDataControl's namespace appears; Single below then requires exactly one.
                Until(() => All(tab).OfType<BaseQueryExportControl>().Any(c => c.Visible && c.GetType().Namespace == typeof(SysnDataControl).Namespace), "page " + i + " not shown");
                var q = All(tab).OfType<BaseQueryExportControl>().Single(c => c.Visible && c.GetType().Namespace == typeof(SysnDataControl).Namespace);
                names.Add(q.GetType().Name);
                var query = All(q).OfType<Button>().First(b => b.Text == "查询");
                Shot(f, q.GetType().Name);
                // Every filter and both buttons lie within the bar the user sees; the buttons are pressed there (PerformClick: visible and enabled).
                Assert.All(query.Parent.Controls.Cast<Control>(), c => Assert.True(c.Visible && query.Parent.ClientRectangle.Contains(c.Bounds), q.GetType().Name + ": " + c.Text + " out of view"));
                query.PerformClick();
                Until(() => q.LoadDataGridView.RowCount > 0, q.GetType().Name + " found nothing");
                Assert.True(q.LoadDataGridView.ColumnCount > 0, q.GetType().Name + " has no columns");
                // Concatenating with "" turns a null formatted value into an empty string before
                // comparing.
                Assert.Contains(expect[i], q.LoadDataGridView.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => "" + c.FormattedValue));
                // Each export of the page: the grid to Excel, or the kp import file (xml).
                foreach (var b in All(q).OfType<Button>().Where(b => b.Text.StartsWith("导出")).ToList())
                {
                    // The file type follows the button text: xml when the text mentions xml,
                    // otherwise an Excel xls.
                    target = Path.Combine(dir, q.GetType().Name + (b.Text.Contains("xml") ? ".xml" : ".xls"));
                    b.PerformClick();
                    // Also waits for the busy overlay to clear, so the file is complete before it
                    // is read.
                    Until(() => File.Exists(target) && !q.IsBusyOpaqueLayer(), "not exported: " + target);
                    // XML is read as GB2312; Excel is flattened to one string by Cells.
                    exported.Add(target.EndsWith(".xml") ? File.ReadAllText(target, Encoding.GetEncoding("GB2312")) : Cells(target));
                    Assert.Contains(expect[i], exported.Last());
                }
            }
            // Seven exports over five pages, so at least one page has more than one export button.
            // The first export holds the buyer as an XML attribute, and the last is the report
            // sheet.
            Assert.Equal(7, exported.Count);
            Assert.Contains("MC=\"购方公司\"", exported[0]);
            Assert.Contains("|项目|合计|17%|", exported[6]);
            // Page order follows the navigation index 1 to 5.
            Assert.Equal(new[] { "CustomerQueryControl", "GoodsQueryControl", "InvoiceQueryControl", "InvoiceQueryDetailsControl", "InvoiceReportControl" }, names);
        });

        static string Cells(string xls)
        {
            using (var s = File.OpenRead(xls))
            {
                // LastRowNum is zero-based, hence the +1. Missing rows are skipped, and all cells
                // are joined with "|".
                var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(s).GetSheetAt(0);
                return string.Join("|", Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null).SelectMany(r => r.Cells).Select(c => c.ToString()));
            }
        }

        /// <summary>
        /// kp is the sibling folder of the program folder; Running matches processes by this path.
        /// </summary>
        static string KpExe => Path.GetDirectoryName(Application.StartupPath) + "/kp/kp.exe";

        public static void L6(string[] args) => Start(args, f =>
        {
            DiskLogin(f);
            var info = All(Shown<HomePageControl>(f)).OfType<SkpInforControl>().Single();
            try
            {
                Click((Control)Get(info, "kpPbBtn"));
                // kp.exe is expected as its own process, found by its path.
                Until(() => Running.Matching(KpExe).Any(), "kp.exe not started");
            }
            finally
            {
                // In finally, so kp.exe is stopped even when the wait fails.
                Running.Kill(KpExe);
            }
        });

        sealed class EditListener : SellaVia.Cszs.SdkCore.PubSubEventEx.ISubscriberMyShortCutEdit
        {
            // Published on a worker thread while the check reads on the UI thread.
            public readonly System.Collections.Concurrent.ConcurrentQueue<EditMyShortcutMode> Edits = new System.Collections.Concurrent.ConcurrentQueue<EditMyShortcutMode>();
            /// <summary>
            /// Enqueues each published edit. The check reads Count, First and Last from the UI
            /// thread while this runs on a worker thread.
            /// </summary>
            public void HandleMyShortCutEdit(object sender, EventBrokerArgs<EditMyShortcutMode> e) => Edits.Enqueue(e.Data.Message);
        }

        public static void L7(string[] args) => Start(args, f =>
        {
            // A one-pixel red icon as the site's favicon.ico.
            File.WriteAllBytes(Path.Combine(VendorData, "files", "favicon.ico"), Convert.FromBase64String("AAABAAEAAQEAAAEAIAAwAAAAFgAAACgAAAABAAAAAgAAAAEAIAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAP//AAAAAA=="));
            DiskLogin(f);
            StartFormPluginHost.GetSingleton().NavigationToModule("我的应用", null);
            Until(() => Shown<MyShortcutContentControl>(f) != null, "my apps not shown");
            var groups = All(Shown<MyShortcutContentControl>(f)).OfType<MyShortcutControl>().ToList();
            // The my-apps page must hold exactly three shortcut groups.
            Assert.Equal(3, groups.Count);
            // This built-in shortcut must bring up the backup-restore dialog, which the closer
            // logs and cancels.
            Click(App(f, "a878a21d-6aea-4640-94d4-7198ba5f29e8"));
            Until(() => Dialogs.Any(d => d.StartsWith("BackupRestoreForm")), "no backup dialog");
            Click(App(f, "fa7da51d-c58e-438b-ae5d-4ca9a9996a28"));
            Until(() => Dialogs.Any(d => d.StartsWith("MoveKpDataForm")), "no move dialog");
            // A user shortcut to a web site, added through its dialog.
            var edits = new EditListener();
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(edits);
            Answer = d =>
            {
                // Only the add/edit dialog is filled in. Other dialogs fall through and are
                // cancelled.
                if (!(d is AddEditShortcutForm)) return false;
                // In All's order, the first text box takes the name and the second the address.
                var tbs = All(d).OfType<TextBox>().ToList();
                tbs[0].Text = "示例网站";
                tbs[1].Text = "http://www.example.com/";
                Click(All(d).OfType<Button>().First(b => b.Text == "确定"));
                return true;
            };
            var panel = All(groups[0]).OfType<ShortcutBtnFlowLayoutPanel>().First();
            // Opens the add dialog for the first group's panel; Answer fills it in and confirms.
            MyShortcutCreateHelper.GetSingleton().AddUserCreateShortCut(panel);
            Until(() => edits.Edits.Count > 0, "no edit published");
            Assert.Equal(EditTypeEnum.AddOrEdit, edits.Edits.First().EditType);
            Assert.Contains(Login.MyShortcutwarper.MyShortcuts, m => m.ShortcutName == "示例网站" && m.IsUserCreate);
            // The new shortcut must also be written to the login's save file, not only kept in
            // memory.
            Assert.Contains("示例网站", File.ReadAllText(Login.GetMyShortcutSavePath()));
            // The site's icon is fetched onto its button; the right half of its strip ("移除") removes it.
            var btn = panel.Controls.OfType<AppButtonControl>().Single(b => ((MyShortcutMode)b.Tag).ShortcutName == "示例网站");
            // The pattern match checks the image is a Bitmap and reads its top-left pixel. ToArgb
            // compares the colour value alone, because Color equality also compares names.
            Until(() => btn.ShortcutBtn.Image is Bitmap i && i.GetPixel(0, 0).ToArgb() == Color.Red.ToArgb(), "site icon not shown");
            var strip = btn.ConfigBtn;
            // Three quarters across the strip lies in its right half. The real pointer is moved
            // there as well, and the wait makes sure it arrived before the click.
            var at = strip.PointToScreen(new Point(strip.Width * 3 / 4, strip.Height / 2));
            Cursor.Position = at;
            Until(() => Control.MousePosition == at, "pointer not moved onto the strip");
            // OnMouseClick is protected, so it is invoked by reflection with the same point in
            // strip coordinates.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, strip.Width * 3 / 4, strip.Height / 2, 0) });
            Until(() => edits.Edits.Last().EditType == EditTypeEnum.Delete, "no removal published");
            Assert.DoesNotContain((Control)btn, panel.Controls.Cast<Control>());
            Assert.DoesNotContain(Login.MyShortcutwarper.MyShortcuts, m => m.ShortcutName == "示例网站");
            Assert.DoesNotContain("示例网站", File.ReadAllText(Login.GetMyShortcutSavePath()));
            // A button from AddButton just ahead of the add-shortcut button keeps its place; the add-shortcut button ends the panel.
            var extra = panel.AddButton(new MyShortcutMode { ShortcutName = "示例" }, 0);
            panel.Controls.SetChildIndex(extra, panel.Controls.Count - 2);
            panel.FixButtonLocation();
            // After FixButtonLocation the last two controls must still be the extra button and the
            // add-shortcut button, in that order.
            Assert.Equal(new[] { "示例", "快捷方式" }, panel.Controls.Cast<Control>().Skip(panel.Controls.Count - 2).Select(c => c.Text));
            // Removed again so the panel is left as it was.
            panel.Controls.Remove(extra);
        });

        public static void L15(string[] args) => Start(args, f =>
        {
            // With no disk, the start-up login's shortcuts must be loaded before the my-apps page
            // can be used.
            Until(() => Login?.MyShortcutwarper != null && f.Enabled, "no shortcuts loaded");
            StartFormPluginHost.GetSingleton().NavigationToModule("我的应用", null);
            Pump(500);
            var btn = App(f, "9fb749b8-0ba7-4878-bb7a-870de44f4f21");
            Click(btn);
            Pump(500);
            Until(() => Shown<InforTableManagerControl>(f) != null, "info-table tab not shown");
            var tab = Shown<InforTableManagerControl>(f);
            // The tab embeds exactly one HomePagControl, the same control InfoTableTests finds in
            // HomePagFrom.
            Assert.Single(All(tab).OfType<HomePagControl>());
            // The built-in shortcut only navigates: no program picker follows.
            Pump(1000);
            // Waits a second first, so a picker opened late would already be logged.
            Assert.DoesNotContain(Dialogs, d => d.StartsWith("SelectAppForm"));
            // The return button is found by its Name, since its text is not checked.
            Click(All(tab).OfType<Button>().First(b => b.Name == "ReturnMainPageBtn"));
            Until(() => Shown<HomePageControl>(f) != null, "return button did not go home");
        });
    }
}
