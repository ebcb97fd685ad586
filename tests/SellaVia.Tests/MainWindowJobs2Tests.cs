/*
 * Drives the main window's jobs and the import-invoice helper end to end. Each xUnit fact hands
 * the full name of a scenario method to MainWindow.Run, and the scenario then works the program's
 * own forms, reaching private fields and handlers by name through Get and Call. Small publisher
 * classes registered with the StartFormPluginHost singleton raise host events. Stand and Put read
 * and seed the local HTTP test server. Login fills the singleton's SkpLogin, so scenarios that
 * need a logged-in disk call it before opening their forms, and Dialog adds to the shared Answer
 * predicate rather than replacing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Business.CheckSystem;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.CheckSystem;
using SellaVia.Cszs.Mode.RushServerPay;
using SellaVia.Cszs.Launcher.RushServerPay;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Xunit;
using static SellaVia.Tests.MainWindow;

namespace SellaVia.Tests
{
    /// <summary>Issue 16: main window jobs L16–L24 and the import-invoice helper inside the window, in a private copy of the install tree.</summary>
    public class MainWindowJobs2Tests
    {
        /// <summary>
        /// Login, Reg, L17Fee and L22 all build their disk from these two values, so the
        /// server-side keys of the form Nsrsbh + "_" + Skpbh match across the scenarios.
        /// </summary>
        const string Nsrsbh = "91110000000000000X", Skpbh = "661500000001";

        /// <summary>
        /// Only the L24 scenario asks Run for the tray option; every other name passed here gets
        /// the default options.
        /// </summary>
        static void Run(string name) => MainWindow.Run("SellaVia.Tests.MainWindowJobs2Tests." + name, tray: name == nameof(L24));

        /// <summary>
        /// Each fact names a public static scenario of this class by nameof, so renaming a scenario
        /// method keeps its fact pointing at it.
        /// </summary>
        [Fact] public void L16_ServiceFeeQrPaymentHistoryAndFeeInvoice() => Run(nameof(L16));
        [Fact] public void L17_ServerNoticeShownAsDialogAndPopUp() => Run(nameof(L17));
        [Fact] public void L18_SettingsCentreSavesBacksUpAndRestoresKpSettings() => Run(nameof(L18));
        /// <summary>
        /// Goes to MainWindow.Run directly, with disk: true, because L17Fee starts the program with
        /// a disk login of its own rather than running inside Background.
        /// </summary>
        [Fact] public void L17_FeeReminderLeadsToThePaymentFormAndTheDailyCollectionNoticePopsUp() => MainWindow.Run("SellaVia.Tests.MainWindowJobs2Tests." + nameof(L17Fee), disk: true);
        /// <summary>
        /// The ftp option serves args[2], the folder L19 fills with the printer driver before the
        /// program starts.
        /// </summary>
        [Fact] public void L19_PrinterMarginsReachTheDiskAndADriverComesFromTheFtpServer() => MainWindow.Run("SellaVia.Tests.MainWindowJobs2Tests." + nameof(L19), ftp: true);
        [Fact] public void L20_DownloadCentreShowsAFinishedDownload() => Run(nameof(L20));
        [Fact] public void L21_SystemCheckFinishesWithAScore() => Run(nameof(L21));
        [Fact] public void L22_BackgroundServicesReportInstallAndOnlineState() => Run(nameof(L22));
        [Fact] public void L24_CheckForUpdatesHandsOffToTheTray() => Run(nameof(L24));
        [Fact] public void I2_I3_RegistrationCheckEndsInTheLicenceRefusal() => Run(nameof(Reg));
        [Fact] public void I1_I4_I7_I8_I9_ImportInvoiceHelperInsideTheWindow() => Run(nameof(Import));

        // ---- scenario side: runs in the program folder; args[0] is the vendor stand-in's port, args[1] its data folder ----

        static string Texts(Control c) => c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts));

        /// <summary>
        /// Polls Seen for a message box containing part, giving up after ms milliseconds (30 s by
        /// default).
        /// </summary>
        static void Box(string part, int ms = 30000) => Wait(() => Seen(part), "box " + part, ms);

        /// <summary>
        /// Proxy is cleared so the request goes straight to the loopback port instead of through
        /// any system proxy.
        /// </summary>
        static string Stand(string path)
        {
            using (var wc = new WebClient { Proxy = null, Encoding = Encoding.UTF8 })
                return wc.DownloadString("http://127.0.0.1:" + Port + path);
        }

        /// <summary>A disk login as the login service leaves it on the host.</summary>
        static UserLoginMode Login()
        {
            // Fwfcj ends ten days from now, with an amount of 360.
            var u = new UserLoginMode
            {
                LoginType = LoginTypeEnum.SkpLogin, Nsrsbh = Nsrsbh, Skpbh = Skpbh,
                RegSkpxx = new T_RegSkpxx { nsrsbh = Nsrsbh, skpbh = Skpbh, nsrmc = "示例公司", swjgdm = "11101000000", fplxdm = "004007026" },
                Fwfcj = new T_Fwfcj { jssj = DateTime.Now.AddDays(10), je = 360 },
            };
            // Downloads land in a "down" folder inside the program's copy, not in a path from the
            // host machine.
            u.UserSetMode = new UserSetMode { PersionFileDownPath = Path.Combine(Application.StartupPath, "down") };
            // The per-disk folder is created up front so forms that read or write under it find it
            // already in place.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "PresonFolder", Nsrsbh, Skpbh));
            // Publishing the login on the singleton is what the forms opened later read as the
            // current user.
            StartFormPluginHost.GetSingleton().SkpLogin = u;
            return u;
        }

        public static void L16(string[] args) => Background(args, () =>
        {
            var u = Login();
            DoRushServerPayForm pay = null;
            // The payment form is created and shown through Ui, and every later touch of its
            // controls goes through Ui as well.
            Ui(() => { pay = new DoRushServerPayForm(u, "1"); pay.Show(); });
            var sel = Dialog<SelectKptEnterpriseInfoForm>(() => Call(pay, "colorBtn1_Click"));
            // Registering a new invoice title opens the edit form from the selection dialog;
            // Dialog waits until that form is visible.
            var ed = Dialog<EditEnterpriseInfoForm>(() => Call(sel, "registerBtn_Click"));
            // The identifier is typed with a lower-case "y"; the assertions below expect it stored
            // and listed with an upper-case "Y".
            Ui(() => { ((TextBox)Get(ed, "nsrsbhTb")).Text = "91330000000000000y"; ((TextBox)Get(ed, "nsrmcTb")).Text = "抬头公司"; Call(ed, "OkBtn_Click"); });
            var titles = (DataGridView)Get(sel, "dataGridView");
            // The grid is expected to grow to two rows once the new title is saved.
            Wait(() => Ui(() => titles.Rows.Count == 2), "new invoice title listed");
            Assert.Contains(StartFormPluginHost.GetSingleton().SystemConfig.Enterprises, x => x.Nsrsbh == "91330000000000000Y");
            Ui(() => { titles.ClearSelection();
                // Single throws unless exactly one row carries the upper-cased identifier, which
                // also proves the grid shows the normalised value.
                titles.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => "" + c.Value == "91330000000000000Y")).Selected = true;
                Call(sel, "GetQrBtn_Click"); });
            // Choosing a title on the selection dialog must copy its identifier back into the
            // payment form before the QR code is asked for.
            Wait(() => Ui(() => ((Control)Get(pay, "NsrsbhTextBox1")).Text == "91330000000000000Y"), "invoice title chosen");
            Ui(() => Call(pay, "GetQrBtn_Click"));
            // The QR code counts as received once the picture box has an image; the private pzxh
            // field then holds the order's key.
            Wait(() => Ui(() => ((PictureBox)Get(pay, "pictureBox")).Image != null), "QR code");
            var pzxh = (string)Get(pay, "pzxh");
            // Both checks read the server's recorded state: the order is still unpaid and carries
            // the chosen title.
            Assert.Contains("\"jfjg\":\"0\"", Stand("/test/state"));
            Assert.Contains("\"fp_nsrsbh\":\"91330000000000000Y\"", Stand("/test/state"));
            // Marking the order paid on the server lets the next QR-button click find the payment
            // and show the success box.
            Stand("/test/markpaid?pzxh=" + pzxh);
            Ui(() => Call(pay, "GetQrBtn_Click"));
            Box("支付成功", 20000);
            StartFormPluginHost.GetSingleton().NavigationToModule("支付查询", null);
            // The query control is found as the first visible one of its type on the main window's
            // plugin panel after navigation.
            var q = Ui(() => F.PuginPanle.Controls.Cast<Control>().OfType<QueryRushServerPayControl>().First(c => c.Visible));
            Ui(() => Call(q, "queryBtn_Click"));
            var grid = (DataGridView)Get(q, "dataGridView");
            Wait(() => Ui(() => grid.Rows.Count == 1), "payment history row");
            // The single history row must be the order just paid, matched by its key.
            Assert.Equal(pzxh, Ui(() => grid.Rows[0].Cells["pzxh"].Value));
            // The PDF path is built the same way the test then expects the program to save it:
            // ServicePayPdf under the login's download folder, named after the order key.
            var pdf = Path.Combine(u.UserSetMode.PersionFileDownPath, "ServicePayPdf", pzxh + ".pdf");
            ((Delegate)Get(q, "DowServicePayPdfEvent")).DynamicInvoke(q, new EventBrokerArgs<DownServerPayPdf>(new MessageData<DownServerPayPdf>(new DownServerPayPdf(pdf, false, pzxh))));
            // Raises the control's private download event directly, then waits for a file of more
            // than 100 bytes, so an empty or truncated download keeps the wait going.
            Wait(() => File.Exists(pdf) && File.ReadAllBytes(pdf).Length > 100, "fee invoice PDF " + pdf);
        });

        /// <summary>
        /// Flattens the form's private setting groups and returns the first page of type T; First
        /// throws if the form has no such page.
        /// </summary>
        static T Page<T>(SellaVia.Cszs.Launcher.UserConfig.UserConfigForm f) =>
            ((List<SellaVia.CommonApp.CommonApp.UserSetGroupMode>)Get(f, "_userSetGroups")).SelectMany(g => g.SetGroups).OfType<T>().First();

        public static void L18(string[] args)
        {
            // Written before the program starts, so the print settings it loads at start-up
            // already carry top margin 12 and left margin 7 for type 004.
            File.WriteAllText(CszsParamConfig.KpAddParamFilePath, "{\"Printer4\":{\"Fplxdm\":\"004\",\"TopMargin\":\"12\",\"LeftMargin\":\"7\"}}");
            Background(args, () =>
            {
                var zy = SellaVia.SkpSdkApi.SkpApi.BaseMode.FpKjConst.ZyfpPrint.Single();
                // The margins written as strings "12" and "7" must arrive as the numbers 12 and 7
                // in the single special-invoice print entry.
                Assert.True(zy.Fplxdm == "004" && zy.sbj == 12 && zy.zbj == 7);
                Login();
                var ini = CszsParamConfig.KpSysteminiFilePath;
                SellaVia.Cszs.Launcher.UserConfig.UserConfigForm cfg = null;
                Ui(() => { cfg = new SellaVia.Cszs.Launcher.UserConfig.UserConfigForm(true); cfg.Show(); });
                // The settings centre must list exactly these six groups, in this order.
                Assert.Equal(new[] { "基本设置", "纳税申报", "个人文件管理", "税控盘", "开票抄报网络参数", "开票打印" },
                    ((List<SellaVia.CommonApp.CommonApp.UserSetGroupMode>)Get(cfg, "_userSetGroups")).Select(g => g.GroupName));
                Ui(() =>
                {
                    ((CheckBox)Get(Page<SellaVia.Cszs.Launcher.UserConfig.ChildControl.BaseSeting.FullScreenSetControl>(cfg), "fullScreenCk")).Checked = true;
                    ((NumericUpDown)Get(Page<SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting.KpNetSetControl>(cfg), "csNumeric")).Value = 600;
                    // SaveConfig is called directly, the same step a Save button would take.
                    cfg.SaveConfig();
                });
                Assert.True(StartFormPluginHost.GetSingleton().SystemConfig.IsFullScreenShow);
                Assert.Contains("timeout=600", File.ReadAllText(ini));
                // The saved timeout must reach both the working ini file and its backup copy.
                Assert.Contains("timeout=600", File.ReadAllText(CszsParamConfig.KpSysteminiBuckFilePath));
                Ui(() => { if (!cfg.IsDisposed) cfg.Close(); });
                // Editing only the working file to 900 makes the backup the one place 600
                // survives, which is what RollBuckSet is checked against.
                File.WriteAllText(ini, File.ReadAllText(ini).Replace("timeout=600", "timeout=900"));
                Ui(() => { cfg = new SellaVia.Cszs.Launcher.UserConfig.UserConfigForm(true); cfg.Show(); });
                var cs = (NumericUpDown)Get(Page<SellaVia.Cszs.Launcher.UserConfig.ChildControl.KpSeting.KpNetSetControl>(cfg), "csNumeric");
                // A reopened form must read 900 from disk, not a value held over from the closed
                // form.
                Assert.Equal(900, Ui(() => cs.Value));
                Shot(cfg, "settings");
                Ui(() => cfg.RollBuckSet());
                // RollBuckSet restores the backed-up settings, and the open page shows 600 again.
                Assert.Equal(600, Ui(() => cs.Value));
                Ui(() => cfg.Close());
            });
        }

        /// <summary>
        /// Publishes download requests to the host; an instance is registered with the host before
        /// Down is called.
        /// </summary>
        public class Downloader : SellaVia.Cszs.SdkCore.PubSubEvent.IPublisherRequestDownFile
        {
            public event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownFileEvent;
            /// <summary>
            /// The event is raised without a null check, so Down needs a subscriber to be attached
            /// first.
            /// </summary>
            public void Down(SingleFileDownMode d) => RequestDownFileEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(d)));
        }

        static T Dialog<T>(Action open) where T : Form
        {
            // The earlier Answer is kept and or-ed in, so dialogs another step already answers are
            // still answered while T is added.
            var earlier = Answer;
            Answer = d => d is T || earlier != null && earlier(d);
            // Later runs open; the returned form is then looked up among the open forms rather
            // than taken from open itself.
            Later(open);
            T f = null;
            // Only a visible form of type T ends the wait, so one that is created but not yet
            // shown is skipped.
            Wait(() => (f = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible))) != null, typeof(T).Name);
            return f;
        }

        public static void L20(string[] args) => Background(args, () =>
        {
            var u = Login();
            Directory.CreateDirectory(Path.Combine(args[1], "files", "apps"));
            // A 200,000-byte file of zeros is placed in the server's data folder under files/apps,
            // the path the download URL below names.
            File.WriteAllBytes(Path.Combine(args[1], "files", "apps", "tool.bin"), new byte[200000]);
            string dir = Path.Combine(Application.StartupPath, "down") + "\\";
            var d = new Downloader();
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(d);
            SingleFileDownMode m;
            d.Down(m = new SingleFileDownMode { UrlType = UrlType.OutCustomDownUrl, DownFileUrl = "http://files.vendor.example:8280/apps/tool.bin", BusinessDesc = "工具",
                SaveFileDir = dir, SaveFileName = "tool.bin", SaveFilePath = dir + "tool.bin", IsNeedPopDownFinish = true });
            // The download counts as done only when the file has its full 200,000 bytes; a timeout
            // message carries the model's tip text and progress.
            Wait(() => File.Exists(dir + "tool.bin") && new FileInfo(dir + "tool.bin").Length == 200000, "download " + m.TipMsg + " " + m.DownPrecent);
            var centre = Dialog<SellaVia.Cszs.Launcher.SystemDown.SystemDownForm>(() => Call(F, "downCenterMenu_Click"));
            var grid = (DataGridView)Get(centre, "dataGridView");
            // A fixed pause gives the download centre time to fill its grid before row 0 is read.
            Thread.Sleep(1500);
            Assert.Equal("tool.bin", Ui(() => grid.Rows[0].Cells[1].Value));
            // Column 2 of the finished row must read 100, compared as text because the cell's
            // value type is not fixed here.
            Assert.Equal("100", Ui(() => grid.Rows[0].Cells[2].Value.ToString()));
            Shot(centre, "downloads");
            Ui(() => centre.Close());
        });

        public static void L21(string[] args) => Background(args, () =>
        {
            SellaVia.Cszs.Launcher.CheckSystem.CheckSystemForm check = null;
            Ui(() => { check = new SellaVia.Cszs.Launcher.CheckSystem.CheckSystemForm(); check.Show(); });
            // CheckNumCount falls to 0 once the check pages have all finished, which can take up
            // to a minute.
            Wait(() => Ui(() => check.CheckNumCount == 0), "three check pages", 60000);
            var score = Ui(() => ((Label)Get(check, "fenShuLab")).Text);
            Assert.Equal(check.FenShu.ToString(), score);
            // The label must show the same score as FenShu, and the score must lie between 1 and
            // 100.
            Assert.InRange(check.FenShu, 1, 100);
            Assert.Contains("秒", Ui(() => ((Label)Get(check, "ysLab")).Text));
            // Three pages of 3 s each: the 4 s past five are charged once, at the end.
            Ui(() =>
            {
                // Resetting ticks, the page count and the score to 100 makes the three handler
                // calls below start from a known state.
                check.ticks = 0; check.CheckNumCount = 3; check.FenShu = 100;
                foreach (var page in new[] { CheckPage.开票环境, CheckPage.硬件检测, CheckPage.主机环境 })
                    check.GetType().GetMethod("CheckSystemBussiness_CheckSystemFinishEventHandler", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(check, new object[] { null,
                        new CheckSystemBussiness.CheckSystemFinishEventArgs(new CheckPageMode(new List<CheckGroupMode>(), page), TimeSpan.FromSeconds(3)) });
            });
            // 92 is the score expected after the three 3-second pages described in the comment
            // above.
            Assert.Equal(92, check.FenShu);
            Ui(() => check.Close());
        });

        public static void L24(string[] args) => Background(args, () =>
        {
            // The tray program is looked for in a sibling folder next to the program's own.
            var tray = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "SellaViaCszsTray"));
            Func<int[]> trays = () => Running.Matching(tray + "/SellaViaCszsTray.exe");
            Ui(() => Call(F, "CheckUpdatMenu_Click"));
            // Checking for updates must start a tray process whose command line contains the
            // tray's path.
            Wait(() => trays().Length > 0, "tray started for the update check");
            var cmd = File.ReadAllText("/proc/" + trays()[0] + "/cmdline");
            // /proc cmdline separates arguments with NUL bytes; the last non-empty one carries the
            // request as hex text.
            var hex = cmd.Split('\0').Where(x => x != "").Last();
            // Each pair of hex digits becomes one byte and the bytes are read as UTF-8, so a
            // 10-character argument gives 5 bytes of JSON.
            var json = Encoding.UTF8.GetString(Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray());
            // Cmd may be written either as a bare 1 or as an object holding value 1; both forms
            // pass.
            Assert.Matches("\"Cmd\":(1|\\{\"value\":1\\})", json);
            // The tray is killed here so it does not outlive the scenario.
            Running.Kill(tray + "/SellaViaCszsTray.exe");
        });

        public static void Import(string[] args) => Background(args, () =>
        {
            // The ini file is read in GBK, not in the default UTF-8.
            var ini = File.ReadAllText(CszsParamConfig.KpSysteminiFilePath, Encoding.GetEncoding("GBK"));
            // "." stops at a newline but not at a carriage return, so Trim removes any trailing
            // "\r" before the folder is checked.
            var imp = System.Text.RegularExpressions.Regex.Match(ini, "filedir_imp=(.*)").Groups[1].Value.Trim();
            Assert.True(Directory.Exists(imp), "kp import folder " + imp);
            var mgr = Dialog<SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg.SkpManagerForm>(() => Call(F, "kpxzsGlbtn_Click"));
            // The manager form and the settings form are each opened from the window and closed
            // again, checking that both open.
            Ui(() => mgr.Close());
            var cfg = Dialog<SellaVia.ImportInvoiceLauncher.UserConfig.UserConfigForm>(() => Call(F, "kpxzsSetingBtn_Click"));
            Ui(() => cfg.Close());
            Login();
            foreach (var page in new[] { 6, 7 })
            {
                // Pages 6 and 7 of invoice management must each show their own query control.
                StartFormPluginHost.GetSingleton().NavigationToModule("发票管理", page);
                Wait(() => Ui(() => FindVisible(F, page == 6 ? "FpkjQueryControl" : "InvoiceQueryControl")), "invoice management page " + page);
            }
            // No pop-up of the window may carry the text about a failure to listen to the
            // invoicing software.
            Assert.DoesNotContain(Ui(() => Application.OpenForms.OfType<SellaVia.Cszs.Launcher.CommControl.SystemPopoForm>().Select(Texts).ToList()), t => t.Contains("侦听开票软件异常"));
        });

        /// <summary>
        /// Searches depth first through visible controls only, so a control of the wanted type
        /// inside a hidden container does not count.
        /// </summary>
        static bool FindVisible(Control c, string type) => c.Controls.Cast<Control>().Any(x => x.Visible && (x.GetType().Name == type || FindVisible(x, type)));

        /// <summary>As MainWindow.Run, with an FTP server behind the vendor's update-address service; its folder is args[2].</summary>

        /// <summary>Printer settings with no disk (the anonymous login): the saved 004 top margin reaches the disk's print settings;
        /// a driver joins the download list and comes whole from the FTP server the address service names.</summary>
        public static void L19(string[] args)
        {
            var cfg = Path.Combine(Application.StartupPath, "SystemFolder", "AppUpdateConfig.json");
            // Replaces an empty AppCode with "cszs"; the match is on exact text and spacing, so a
            // file written differently is left unchanged.
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("\"AppCode\": \"\"", "\"AppCode\": \"cszs\""));
            var drv = Path.Combine(args[2], "CszsResource", "PT_PrinterDrivers", "Epson_LQ-630K.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(drv));
            // The bytes follow the pattern (i * 7) mod 256 rather than all zeros, so a copy that
            // is truncated, shifted or zero-filled fails the byte comparison.
            File.WriteAllBytes(drv, Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray());
            Background(args, () =>
            {
                // The anonymous login has no download folder (a drive's root); one in the program's copy keeps the driver there.
                var u = StartFormPluginHost.GetSingleton().SkpLogin;
                // This scenario runs without a disk login, and the anonymous login is what the
                // host must hold.
                Assert.Equal(LoginTypeEnum.Anonymous, u.LoginType);
                u.UserSetMode.PersionFileDownPath = Path.Combine(Application.StartupPath, "down");
                SellaVia.Cszs.Launcher.UserConfig.PrintesListForm form = null;
                Ui(() =>
                {
                    form = new SellaVia.Cszs.Launcher.UserConfig.PrintesListForm();
                    form.Show();
                    // The first setting group of the printer form is the special-invoice page
                    // whose top margin is set to 15.
                    var zy = (Control)((SellaVia.CommonApp.CommonApp.UserSetGroupMode)Get(form, "userSetGroup")).SetGroups[0];
                    ((NumericUpDown)Get(zy, "topNumeric")).Value = 15;
                    form.SaveConfig();
                });
                Assert.Equal(15, SellaVia.SkpSdkApi.SkpApi.BaseMode.FpKjConst.ZyfpPrint.Single(p => p.Fplxdm == "004").sbj);
                // The new margin must show up both in the in-memory print entry for 004 and in the
                // saved parameter file, where it is kept as the string "15".
                Assert.Equal("15", KpAddParamMode.LoadFile().Printer4.TopMargin);
                Ui(() => Call(Get(form, "downPrinterDriver"), "AddDownBtn_Click"));
                // The driver is expected in a named folder under the download path set above,
                // keeping its file name.
                var saved = Path.Combine(u.UserSetMode.PersionFileDownPath, "平推_打印机驱动", "Epson_LQ-630K.zip");
                Wait(() => File.Exists(saved), "driver downloaded to " + saved);
                // Comparing every byte checks the driver came whole from the FTP server.
                Assert.Equal(File.ReadAllBytes(drv), File.ReadAllBytes(saved));
                // The driver must also be recorded in the user's download list file.
                Assert.Contains(SystemDownManagerMode.LoadFile(u.GetUserDownFile(), SellaVia.Common.UpdateCore.Core.UpdateParamConfig.DownTempExtesion).DownFiles, d => d.SaveFileName == "Epson_LQ-630K.zip");
                Ui(() => form.Close());
            });
        }

        /// <summary>
        /// Publishes both kinds of notification, a batch of notices shown as dialogs and a single
        /// pop-up.
        /// </summary>
        public class Notices : SellaVia.Cszs.SdkCore.PubSubEvent.IPublisherShowFormNotifaction, SellaVia.Cszs.SdkCore.PubSubEvent.IPublisherShowPopNotifacion
        {
            public event EventHandler<EventBrokerArgs<List<SellaVia.Cszs.Mode.Notice.UseNotifactionMode>>> ShowFormNotifactionEvent;
            public event EventHandler<EventBrokerArgs<SellaVia.Cszs.Mode.Notice.UseNotifactionMode>> ShowPopNotifacionEvent;
            public void Dialogs(params SellaVia.Cszs.Mode.Notice.UseNotifactionMode[] n) =>
                ShowFormNotifactionEvent(this, new EventBrokerArgs<List<SellaVia.Cszs.Mode.Notice.UseNotifactionMode>>(new MessageData<List<SellaVia.Cszs.Mode.Notice.UseNotifactionMode>>(n.ToList())));
            public void Pop(SellaVia.Cszs.Mode.Notice.UseNotifactionMode n) =>
                ShowPopNotifacionEvent(this, new EventBrokerArgs<SellaVia.Cszs.Mode.Notice.UseNotifactionMode>(new MessageData<SellaVia.Cszs.Mode.Notice.UseNotifactionMode>(n)));
        }

        public static void L17(string[] args) => Background(args, () =>
        {
            var u = Login();
            var n = new Notices();
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(n);
            // Answer is replaced, not chained, so only notice dialogs are answered in this
            // scenario.
            Answer = d => d is SellaVia.Cszs.Launcher.CommControl.SystemNoticeForm;
            // The notice is raised on its own background thread so this thread stays free to find
            // the dialog and press its button.
            new Thread(() => n.Dialogs(new SellaVia.Cszs.Mode.Notice.UseNotifactionMode(u, new SellaVia.Common.Util.Mode.NotifactionMode { Subject = "公告一", Body = "正文一" }))) { IsBackground = true }.Start();
            Func<SellaVia.Cszs.Launcher.CommControl.SystemNoticeForm> dlg = () => Ui(() => Application.OpenForms.OfType<SellaVia.Cszs.Launcher.CommControl.SystemNoticeForm>().FirstOrDefault(x => x.Visible));
            Wait(() => dlg() != null, "notice dialog");
            var d = dlg();
            Assert.Contains("正文一", Ui(() => Texts(d)));
            // The button handler runs on the dialog's own thread through Invoke.
            d.Invoke(new Action(() => Call(d, "SureBtn_Click")));
            Wait(() => dlg() == null, "notice dialog closed");
            n.Pop(new SellaVia.Cszs.Mode.Notice.UseNotifactionMode(u, new SellaVia.Common.Util.Mode.NotifactionMode { Subject = "服务器消息", Body = "b" }));
            // A pop-up notice only has to appear; its text is not checked.
            Wait(() => Ui(() => Application.OpenForms.OfType<SellaVia.Cszs.Launcher.CommControl.SystemPopoForm>().Any()), "pop-up");
        });

        static void Put(string[] args, string section, string key, string json)
        {
            using (var wc = new WebClient { Proxy = null, Encoding = Encoding.UTF8 })
                wc.UploadString("http://127.0.0.1:" + args[0] + "/test/put?section=" + section + (key == null ? "" : "&key=" + key), json);
        }

        /// <summary>Disk login with the service fee due: OK on the reminder opens the overdue payment form; the next day's check pops the collection notice.</summary>
        public static void L17Fee(string[] args)
        {
            // The fee period runs from a year ago to ten days from now.
            Put(args, "fees", Nsrsbh + "_" + Skpbh, "{\"kssj\":\"" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd") + "\",\"jssj\":\"" +
                DateTime.Now.AddDays(10).ToString("yyyy-MM-dd") + "\",\"tqtsts\":30,\"tsjf\":\"1\",\"jgsj\":1,\"jgdw\":3,\"tsnr\":\"请续费\",\"je\":36000}");
            // The notice is dated today and addressed to the same identifier as the disk.
            Put(args, "notices", null, "{\"NSRSBH\":\"" + Nsrsbh + "\",\"MSG\":\"您有一笔税款待缴\",\"ID\":\"n1\",\"UPDATETIME\":\"" + DateTime.Now.ToString("yyyy-MM-dd") + "\"}");
            Answer = d =>
            {
                var ok = All(d).OfType<Button>().FirstOrDefault(b => b.Text == "确定");
                // Only a notice dialog whose texts include the payment notice service heading and
                // that has an OK button is answered; any other dialog returns false.
                if (!(d is SellaVia.Cszs.Launcher.CommControl.SystemNoticeForm) || !Texts(d).Contains("缴费通知服务") || ok == null) return false;
                Click(ok);
                return true;
            };
            Start(args, f =>
            {
                DiskLogin(f);
                // The reminder's OK must lead to a payment form recorded with the overdue marker
                // and an amount containing 360.
                Until(() => Dialogs.Any(d => d.StartsWith("DoRushServerPayForm") && d.Contains("-催缴") && d.Contains("|360")), "no payment form from the fee reminder", 60000);
                // CheckRushDay is set to 0 before the wait for the collection notice pop-up below.
                SellaVia.Cszs.PluginServer.PubServerPlugin.FaxDiscDetectionPubServer.CheckRushDay = 0;
                Until(() => Application.OpenForms.OfType<SellaVia.Cszs.Launcher.CommControl.SystemPopoForm>().Any(p => Texts(p).Contains("您有一笔税款待缴")), "no collection notice pop-up", 40000);
            });
        }

        /// <summary>
        /// Publishes a disk registration request to the host.
        /// </summary>
        public class RegRequest : SellaVia.Cszs.SdkCore.PubSubEvent.IPublisherRequestRegSkp
        {
            public event EventHandler<EventBrokerArgs<T_RegSkpxx>> RequestRegSkpEvent;
            public void Ask(T_RegSkpxx d) => RequestRegSkpEvent(this, new EventBrokerArgs<T_RegSkpxx>(new MessageData<T_RegSkpxx>(d)));
        }

        public static void Reg(string[] args) => Background(args, () =>
        {
            // returncode starts as all zeros, so the assertion after the request proves the
            // program overwrote it.
            var disk = new T_RegSkpxx { nsrsbh = Nsrsbh, skpbh = Skpbh, nsrmc = "示例公司", skpkl = "88888888", keypwd = "12345678", fplxdm = "026", returncode = "00000000" };
            var r = new RegRequest();
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(r);
            var done = false;
            // Ask is raised on a background thread, and done turns true only once the call
            // returns.
            new Thread(() => { r.Ask(disk); done = true; }) { IsBackground = true }.Start();
            // Nothing is opened here; Dialog only waits for the registration form that the request
            // brings up.
            var reg = Dialog<SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg.SkpRegForm>(() => { });
            while (!done)
            {
                // Any registration form still open is closed each half second until the request
                // returns.
                Ui(() => { foreach (var f in Application.OpenForms.OfType<SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg.SkpRegForm>().ToList()) f.Close(); });
                Thread.Sleep(500);
            }
            // A closed registration form must leave this code and a non-empty message on the
            // request's data.
            Assert.Equal("HYEx97", disk.returncode);
            Assert.False(string.IsNullOrEmpty(disk.returnmsg));
        });

        public static void L22(string[] args) => Background(args, () =>
        {
            Login();
            // The server must record an install report within a minute, then a heartbeat keyed by
            // the logged-in disk within 90 seconds.
            Wait(() => Stand("/test/state").Contains("\"installs\""), "first-install report", 60000);
            Wait(() => Stand("/test/state").Contains("\"" + Nsrsbh + "_" + Skpbh + "\""), "online heartbeat of the logged-in disk", 90000);
        });
    }
}
