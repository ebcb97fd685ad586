/*
 * Drives the import-invoice helper end to end. Each xunit fact hands the name of a static job to
 * TestPaths.RunIn, which runs it inside a copy of the program with the kp folder and the vendor
 * port as arguments. The class fixture builds that copy, a kp folder whose system.ini has only an
 * [importfp] header, and a running kp.exe, and tears them down after the class. Every job goes
 * through Job, which fills the shared statics, logs the disk in and registers with the event
 * broker, then undoes the registrations. Issue is the common issuing path of I5 to I8, and
 * ImportInvoiceWindowTests repeats issue, push, download and print through the real window.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using SellaVia.CommonApp.CommonApp;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.Common.Util.Win32;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.GDISkin.Helper;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.ImportInvoiceLauncher.LauncherForm;
using SellaVia.ImportInvoiceLauncher.LauncherForm.Invoice;
using SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.ImportInvoiceLauncher.PrivPlugServer;
using SellaVia.ImportInvoiceLauncher.PubPluginServer;
using SellaVia.ImportInvoiceLauncher.UserConfig;
using SellaVia.SkpSdkApi.Check;
using SellaVia.SkpSdkApi.DzfpPush;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.FindFp;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Xunit;

// The public static jobs are run by SellaVia.TestRunner in the program folder, not by xunit.
#pragma warning disable xUnit1013

namespace SellaVia.Tests
{
    /// <summary>
    /// The import-invoice helper (014) runs from a copy of its output beside the disk, kp.exe and vendor stand-ins; its folders
    /// come from Application.StartupPath joined with backslashes, so each job runs in that copy through TestPaths.RunIn.
    /// </summary>
    public sealed class ImportInvoiceFixture : IDisposable
    {
        /// <summary>
        /// Its Port becomes the jobs' second argument and, in Job, their HTTP proxy; I11 puts a
        /// download under its DataDir.
        /// </summary>
        internal readonly VendorStandIn Vendor = new VendorStandIn();
        internal readonly DiskStandIn Disk = new DiskStandIn();
        /// <summary>
        /// Start is the program copy's path as returned by CopyProgram and the place where every
        /// job runs; Kp is the kp folder passed as each job's first argument.
        /// </summary>
        public readonly string Start, Kp;
        /// <summary>
        /// Started in the constructor and killed in Dispose.
        /// </summary>
        readonly Process _kpExe;

        public ImportInvoiceFixture()
        {
            var root = TestPaths.NewTempDir();
            // The trailing '/' is trimmed from the base directory before it is copied.
            Start = TestPaths.CopyProgram(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'), root, "SellaViaImportInvoiceLauncher");
            Kp = Path.Combine(root, "kp");
            Directory.CreateDirectory(Kp);
            // Only the section header is written, in GBK, so that I1 can see what the helper's
            // startup adds and I9 can reset the file to this same state.
            File.WriteAllText(Path.Combine(Kp, "system.ini"), "[importfp]\r\n", Encoding.GetEncoding("GBK"));
            // kp.exe runs under mono from the stubs build, with --dir pointing at Kp.
            _kpExe = TestPaths.StartMono(Path.Combine(TestPaths.Root, "stubs", "KpExe", "bin", "Debug", "kp.exe"), "--dir \"" + Kp + "\"");
        }

        /// <summary>
        /// The job name gets the full type prefix so the runner finds the static method; Kp and the
        /// vendor port arrive in the job as a[0] and a[1].
        /// </summary>
        public void Run(string job) => TestPaths.RunIn(Start, "SellaVia.Tests.ImportInvoiceTests." + job, 180000, Kp, Vendor.Port.ToString());

        public void Dispose()
        {
            // Kill throws InvalidOperationException when kp.exe has already exited; it is
            // swallowed so that Disk and Vendor are still disposed.
            try { _kpExe.Kill(); } catch (InvalidOperationException) { }
            Disk.Dispose();
            Vendor.Dispose();
        }
    }

    public class ImportInvoiceTests : IClassFixture<ImportInvoiceFixture>
    {
        readonly ImportInvoiceFixture _f;
        public ImportInvoiceTests(ImportInvoiceFixture f) { _f = f; }

        /// <summary>
        /// Statics, because the jobs are static methods that the runner calls outside any test
        /// instance; Job sets them afresh each time.
        /// </summary>
        static ImportInvoicePluginHost Host;
        static T_RegSkpxx Disk;
        static string Kp;
        /// <summary>
        /// Strong references to every plugin made by Plugin, which keep them alive under the
        /// broker's weak hold and are the list Job unregisters.
        /// </summary>
        static readonly System.Collections.Generic.List<object> Plugins = new System.Collections.Generic.List<object>();

        /// <summary>In the program folder: the main window's load of the helper, the disk's login, the job, then the broker emptied.</summary>
        static void Job(string[] a, Action job)
        {
            Kp = a[0];
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + a[1]);
            Host = ImportInvoicePluginHost.GetSingleton();
            Host.Load(Kp, null, "发票管理", 6, (n, o) => { });
            Disk = new T_RegSkpxx();
            // Disk is filled from the disk's reply first; skpkl and keypwd are then set on it, and
            // RegisterSkp later sends these values.
            AccessSkpHelper.GetSkpxxReply(Disk, "88888888");
            Disk.skpkl = "88888888";
            Disk.keypwd = "12345678";
            Host.SkpLogin = new UserLoginMode { RegSkpxx = Disk };
            // The host must be on the broker before the job runs so that its publications reach
            // the plugins the job adds.
            Host.RegisterPluginEventBroker(Host);
            // The finally unregisters the plugins first and the host last, so a failing job leaves
            // no registrations behind.
            try { job(); }
            finally
            {
                foreach (var x in Plugins) Host.UnRegisterPluginEventBroker(x);
                Host.UnRegisterPluginEventBroker(Host);
            }
        }

        /// <summary>A plugin as PluginLoader makes it: host and attribute set, kept, and registered with the broker (which holds it weakly).</summary>
        static T Plugin<T>() where T : new()
        {
            var x = new T();
            Plugins.Add(x);
            // Set by reflection, so T only has to expose PluginHost and PluginInfo properties;
            // PluginInfo is the class's own PluginInfoAttribute.
            typeof(T).GetProperty("PluginHost").SetValue(x, Host);
            typeof(T).GetProperty("PluginInfo").SetValue(x, typeof(T).GetCustomAttribute<PluginInfoAttribute>());
            // Registered only after the host and info are set, so its handlers never see them
            // unset.
            Host.RegisterPluginEventBroker(x);
            return x;
        }

        /// <summary>An import sheet of one 026 line, as loaded from the user's Excel file.</summary>
        internal static DataTable Sheet(string djh)
        {
            // KpFilesTests' sheet gets two more columns, 开票人 and 备注; 备注 stays empty in the row.
            var t = KpFilesTests.Sheet();
            t.Columns.Add("开票人");
            t.Columns.Add("备注");
            // Pairs of column name and value; the amounts agree, since 1 × 100 = 100 and 100 ×
            // 0.06 = 6.
            var v = new[] { "单据号", djh, "发票类型代码", "026", "开票人", "张三", "购方名称", "购方公司", "购方税号", "91110000987654321Y",
                "货物名称", "咨询费", "计量单位", "次", "数量", "1", "单价", "100", "金额", "100", "税率", "0.06", "税额", "6", "含税标志", "0",
                "商品编码", "3070401000000000000", "使用优惠政策标识", "0", "购买方电子邮箱", "buyer@example.com" };
            var r = t.NewRow();
            // Steps by two, so v[0] names the column and v[1] fills it; the first pair puts djh
            // under 单据号.
            for (int i = 0; i < v.Length; i += 2) r[v[i]] = v[i + 1];
            t.Rows.Add(r);
            return t;
        }

        /// <summary>The import dialog's issue: the sheet is converted, stored, and sent to kp.exe through SkpKp026Server.</summary>
        static SkpKpWarper Issue(string djh)
        {
            // An empty string from CheckExcel means the sheet passes the import check.
            Assert.Equal("", ExcleKpCheckBussiness.CheckExcel(Sheet(djh)));
            // SkpKp026Server is registered before RequestKp, which goes through it to kp.exe.
            Plugin<SkpKp026Server>();
            // A one-line sheet converts to one request, and Single asserts exactly that.
            var s = Fp026Business.Request026Kp(ExcelDR.ZHexcel026(Sheet(djh), "", "00").Values.ToList(), false).Single();
            // The request is stored before it is sent, so the record exists when I5 looks it up by
            // RequestId and when I7 queries it.
            FpBusinessBase.GetFpBussiness("026").AddSkpKpRquest(s.RequestSkpKp.RequestXml, s.RequestSkpKp.RequestSubmitSkpKp.RequestId, out var w, s.Fp026PushInfor);
            s.BaseFpkjWarper = w;
            s.RequestKpTime = DateTime.Now;
            Host.RequestKp(s);
            // A returncode of "0" is the success Issue requires; every later check relies on it.
            Assert.Equal("0", s.FpkjReply.returncode);
            return s;
        }

        static ReplyRegisterSkp RegisterSkp(T_RegSkpxx d) => Host.SysServer.RegisterSkp(new NewRegSkpMode { Data = "<des des=\"DESINFO\">x</des>",
            Skpkl = d.skpkl, Keypwd = d.keypwd, Skpbh = d.skpbh, Nsrsbh = d.nsrsbh, ProductCode = "kpxzs", RunType = 6 });

        [Fact]
        public void I1_StartUpBuildsTheDatabaseAndPointsKpAtTheImportFolders() => _f.Run(nameof(I1));
        public static void I1(string[] a) => Job(a, () =>
        {
            // The helper's startup in Job has already created the personal database.
            Assert.True(File.Exists(IskpParamConfig.PresonSqliteFilePath));
            // The config path is joined with backslashes, so they become forward slashes for
            // SQLite's data source on this file system.
            using (var c = new SQLiteConnection("Data Source=" + IskpParamConfig.PresonSqliteFilePath.Replace('\\', '/')))
            {
                Assert.Equal(new[] { "0.0.0.10", "0.0.0.12", "0.0.0.13" }, c.Query<string>("select gxbbh from T_DBVersion").OrderBy(v => new Version(v)));
                Assert.Contains("pdf_item_key", c.Query<string>("select name from pragma_table_info('T_Fpkj026')"));
            }
            var ini = File.ReadAllText(Kp + "/system.ini", Encoding.GetEncoding("GBK"));
            foreach (var d in new[] { "filedir_imp", "Kpfiledir_bak", "Kpfiledir_rul" })
                Assert.Contains(Application.StartupPath + "\\PresonFolderEx\\导入开票\\" + d, ini);
            Assert.Equal(new[] { "026" }, FpKjConst.QueryFplxdms.Select(m => m.Value));
            Assert.Equal(3, FpKjConst.SpbmDics.Count);
        });

        [Fact]
        public void I2_AnUnregisteredDiskIsRefusedRegistration() => _f.Run(nameof(I2));
        public static void I2(string[] a) => Job(a, () =>
        {
            // A fresh SysServer and a connected disk come before any registration call.
            Host.SysServer = new SkpKpRpcServer { PluginHost = Host };
            Host.ConnectSkpxx = Disk;
            var srv = new RequestRegSkpAuthorizationServer { PluginHost = Host };
            // Automatic registration of this disk is turned down with a message starting 注册码格式非法.
            Assert.StartsWith("注册码格式非法", srv.AutoRegister(Disk));
            // What the registration form does: ask the activation platform for a code and copy its answer onto the disk.
            srv.RequestAuthorSetSkpkl += (o, e) =>
            {
                var r = RegisterSkp(Disk);
                // A platform "0" becomes "00000000" on the disk's reply, and any other code is
                // passed on unchanged.
                e.Data.Message.returncode = r.Returncode == "0" ? "00000000" : r.Returncode;
            };
            // The handler is called directly with a null sender, as the broker would call it.
            srv.HandleRequestRegSkp(null, new EventBrokerArgs<T_RegSkpxx>(new MessageData<T_RegSkpxx>(Disk)));
            Assert.NotEqual("00000000", Disk.returncode);
            Assert.Equal("未注册", Disk.returnmsg);
            // The refusal must leave no registered disk, and I4 deletes its file so that this
            // holds in the shared program copy.
            Assert.Empty(SkpRegisterBusiness.QueryRegSkp());
        });

        [Fact]
        public void I3_TheActivationPlatformRefusesARegistrationCode() => _f.Run(nameof(I3));
        public static void I3(string[] a) => Job(a, () =>
        {
            Host.SysServer = new SkpKpRpcServer { PluginHost = Host };
            Host.ConnectSkpxx = Disk;
            // The activation platform answers this disk with returncode "10008".
            Assert.Equal("10008", RegisterSkp(Disk).Returncode);
        });

        [Fact]
        public void I4_RegisteredDisksAreListed() => _f.Run(nameof(I4));
        public static void I4(string[] a) => Job(a, () =>
        {
            SkpRegisterBusiness.RegisterSkp(new T_RegSkpxx { skpbh = "661500000009", nsrsbh = "91110000000000009X", nsrmc = "示例商贸有限公司" });
            try
            {
                // The form is only created, not shown; CreateControl builds its controls so the
                // grid can be found and counted.
                using (var f = new SkpManagerForm())
                {
                    f.CreateControl();
                    Assert.Equal(1, ((DataGridView)f.Controls.Find("dataGridView", true)[0]).RowCount);
                }
            }
            finally { File.Delete(SkpRegisterBusiness.RegSkpFilePath); }
        });

        [Fact]
        public void I5_AnImportedSheetIsIssuedThroughKpExe() => _f.Run(nameof(I5));
        public static void I5(string[] a) => Job(a, () =>
        {
            var s = Issue("I5");
            Assert.Equal("011002000111", s.FpkjReply.fpdm);
            // The stored row, found by the request's RequestId, must carry the invoice code and
            // number kp.exe returned.
            var row = FpBusinessBase.GetFpBussiness("026").QueryFpByRequestId(s.RequestSkpKp.RequestSubmitSkpKp.RequestId);
            Assert.Equal(s.FpkjReply.fpdm, row.fpdm);
            Assert.Equal(s.FpkjReply.fphm, row.fphm);
        });

        [Fact]
        public void I6_AnEInvoiceIsPushedAndItsPdfDownloaded() => _f.Run(nameof(I6));
        public static void I6(string[] a) => Job(a, () =>
        {
            var s = Issue("I6");
            var push = Plugin<Fp026PushServer>();
            // The download service is registered too; the PDF checked below depends on it.
            Plugin<SystemDownServer>();
            var m = new Push026FpMode { Skp = Disk, Fpdm = s.FpkjReply.fpdm, Fphm = s.FpkjReply.fphm, IsPush = true, IsDownPdf = true, PrintStyle = "0", Email = "buyer@example.com" };
            // Called directly with a null sender; m carries the outcome in IsSuccess and Result.
            push.HandleRequestPush026Fp(null, new EventBrokerArgs<Push026FpMode>(new MessageData<Push026FpMode>(m)));
            Assert.True(m.IsSuccess, m.Result);
            var fp = Fp026Business.QueryFp(m.Fphm, m.Fpdm);
            Assert.False(string.IsNullOrEmpty(fp.pdfKey));
            Assert.True(fp.tsjg);
            var pdf = Host.SystemConfig.DzfpDir + "\\" + m.Fpdm + "_" + m.Fphm + ".pdf";
            // The PDF can appear after the handler returns, so it is polled at most 20 times at
            // 500 ms, 10 s in all.
            for (int i = 0; i < 20 && !File.Exists(pdf); i++) Thread.Sleep(500);
            Assert.True(File.Exists(pdf));
        });

        [Fact]
        public void I7_IssuingResultsAreQueriedAndExported() => _f.Run(nameof(I7));
        public static void I7(string[] a) => Job(a, () =>
        {
            var s = Issue("I7");
            var bll = FpBusinessBase.GetFpBussiness("026");
            // The range covers today from 00:00:00 to 23:59:59, because AddDays(1) minus one
            // second ends at the last second of today.
            var list = bll.QueryRequestKp(DateTime.Today, DateTime.Today.AddDays(1).AddSeconds(-1), "1", "", Disk.skpbh, "-1", s.FpkjReply.fpdm, s.FpkjReply.fphm);
            Assert.Single(list);
            // The grid sits in a form whose handle is created, so its columns and data binding
            // take effect before export.
            var f = new Form();
            var dgv = new DataGridView();
            f.Controls.Add(dgv);
            f.CreateControl();
            GrideViewHelper.CreateColumn(dgv, bll.GetFpKjViewConfig());
            dgv.DataSource = list;
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            ExcleHelper.WriteExcelWithTemp(path, dgv, "026_开票结果", 12, "026_开票结果");
            // With the single issued invoice, the exported file reads back as 3 rows.
            Assert.Equal(3, ExcleHelper.ExcelToDataTable(path, null, false).Rows.Count);
            File.Delete(path);
        });

        [Fact]
        public void I8_InvoicesOnTheDiskAndTheirLinesAreQueried() => _f.Run(nameof(I8));
        public static void I8(string[] a) => Job(a, () =>
        {
            var s = Issue("I8");
            var bll = FpBusinessBase.GetFpBussiness("026");
            // The window from yesterday to tomorrow includes today's invoice.
            Assert.Contains(bll.QueryV_Fpcx(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), "026", "-1", "", "", "-1", ""), f => f.fphm == s.FpkjReply.fphm);
            Assert.NotEmpty(bll.QueryV_Fpmx(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), "026", s.FpkjReply.fphm, false, ""));
            // For the 026 and the 007 business, view[0] holds '|'-separated headers and view[1]
            // the field names in the same order; for example, if 合计税额 is header 4, field 4 must be
            // hjse.
            foreach (var view in new[] { bll, FpBusinessBase.GetFpBussiness("007") }.Select(b => b.GetFpMxViewConfig()))
                Assert.Equal("hjse", view[1].Split('|')[Array.IndexOf(view[0].Split('|'), "合计税额")]);
        });

        [Fact]
        public void I9_SettingsAreSavedToTheConfigFileAndSystemIni() => _f.Run(nameof(I9));
        public static void I9(string[] a) => Job(a, () =>
        {
            // system.ini is reset because startup already wrote the folders; any filedir_imp found
            // later then comes from saving the settings.
            File.WriteAllText(Kp + "/system.ini", "[importfp]\r\n", Encoding.GetEncoding("GBK"));
            using (var f = new UserConfigForm("", false))
            {
                // The form's private _userSetGroups is read by reflection, and the sub-groups are
                // flattened into one list.
                var groups = ((System.Collections.Generic.List<UserSetGroupMode>)typeof(UserConfigForm).GetField("_userSetGroups",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).SelectMany(g => g.SetGroups).ToList();
                Assert.Equal(4, groups.Count);
                // Set before LoadConfig, so each group loads these values and saves them back.
                Host.SystemConfig.IsCanPushDzfp = true;
                Host.SystemConfig.DzfpPrintName = "PDF";
                foreach (var g in groups)
                {
                    g.LoadConfig();
                    string e = "";
                    // CheckSaveConfig reports its reason through e, which becomes the failure
                    // message.
                    Assert.True(g.CheckSaveConfig(ref e), e);
                    g.SaveConfig();
                }
                Host.SystemConfig.SaveFile();
            }
            // The settings are read back from the file, not from the live object.
            var c = ImportInvoiceConfigMode.LoadFile();
            Assert.True(c.IsCanPushDzfp);
            Assert.Equal("PDF", c.DzfpPrintName);
            Assert.Equal(Kp, c.KpDirPath);
            Assert.Contains("filedir_imp=", File.ReadAllText(Kp + "/system.ini", Encoding.GetEncoding("GBK")));
        });

        [Fact]
        public void I10_TheKpPasswordWindowGetsTheLastCertificatePassword()
        {
            // Runs in the test process itself, without the fixture's program copy or Job.
            var login = new UserLoginMode { LoginType = LoginTypeEnum.税控登录, RegSkpxx = new T_RegSkpxx { keypwd = "12345678" } };
            Assert.Equal("上次输入的证书密码为:12345678", new KPasswordCueService().GetLastKey(login));
        }

        [Fact]
        public void I11_ThePdfToolIsDownloadedAndUnpacked()
        {
            // The vendor answers the download with this file: a zip holding a SumatraPDF.exe
            // entry.
            var asp = Path.Combine(_f.Vendor.DataDir, "files", "v2", "downloadfile.asp");
            Directory.CreateDirectory(Path.GetDirectoryName(asp));
            using (var zip = ZipFile.Open(asp, ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("SumatraPDF.exe").Open())) w.Write("MZ stand-in");
            _f.Run(nameof(I11));
            // After the job, the entry must be unpacked into SetUpTool beside the program copy.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(_f.Start), "SetUpTool", "SumatraPDF.exe")));
        }
        public static void I11(string[] a) => Job(a, () =>
        {
            var fix = Plugin<SetUpFixToolServer>();
            Plugin<SystemDownServer>();
            // Called directly with the tool's name, like a broker delivery.
            fix.HandleRequestDownTool(null, new EventBrokerArgs<string>(new MessageData<string>("SumatraPDF.7z")));
        });
    }

    /// <summary>I5/I6 the way a user reaches them: the 导入开票 button put on kp.exe's invoicing window opens the main window's hidden "导入开票" tab, whose buttons issue, push, download and print.</summary>
    public class ImportInvoiceWindowTests
    {
        [Fact]
        public void I5_I6_ImportTabInTheWindowIssuesPushesDownloadsAndPrints() => MainWindow.Run("SellaVia.Tests.ImportInvoiceWindowTests." + nameof(Window), true, true);

        /// <summary>Where the cups-pdf queue "PDF" of .ci/cups.sh writes what it prints.</summary>
        static readonly string CupsPdfDir = Environment.GetEnvironmentVariable("CUPS_PDF_DIR") ?? "/var/spool/cups-pdf/out";

        /// <summary>The batch print hands the PDFs to SumatraPDF; its stand-in gives them to CUPS, whose queue "PDF" is cups-pdf. Returns the files there.</summary>
        static int PrintToCups()
        {
            // A shell script is written at SumatraPDF.exe's path and made executable; it sends
            // argument 4, the file with backslashes turned into '/', to lp on the printer named by
            // argument 2.
            var sumatra = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "SetUpTool", "SumatraPDF.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(sumatra));
            File.WriteAllText(sumatra, "#!/bin/sh\n# SumatraPDF stand-in: -print-to <printer> -silent <file>\nexec lp -d \"$2\" \"$(printf %s \"$4\" | tr '\\\\' /)\"\n");
            Process.Start("chmod", "+x " + sumatra).WaitForExit();
            // The print setting names the CUPS queue "PDF".
            ImportInvoicePluginHost.GetSingleton().SystemConfig.DzfpPrintName = "PDF";
            // The file count before printing is returned; with 5 files already there, the later
            // wait needs a sixth.
            return Directory.GetFiles(CupsPdfDir).Length;
        }

        /// <summary>What KpWindowsMonitorService publishes when it finds kp.exe's invoicing window (Win32 only): its tool panel and print button.</summary>
        public sealed class KpWindowFound : IPublisherKp026Windows
        {
            public event EventHandler<EventBrokerArgs<KpWindowsItem>> RequestKp026WindowsEvent;
            /// <summary>
            /// Registered with the host's broker, this class publishes the window kp.exe's monitor
            /// would report.
            /// </summary>
            public void Publish(KpWindowsItem item) => RequestKp026WindowsEvent(this, new EventBrokerArgs<KpWindowsItem>(new MessageData<KpWindowsItem>(item)));
        }

        /// <summary>
        /// Builds a window description from a rectangle; Hwnd takes the left coordinate.
        /// </summary>
        static WindowInfoMode At(int left, int top, int right, int bottom) =>
            new WindowInfoMode { Hwnd = (IntPtr)left, WndInfo = new Win32API.WINDOWINFO { rcWindow = new Win32API.RECT { Left = left, Top = top, Right = right, Bottom = bottom } } };

        /// <summary>Clicks a button as the user does: it is shown, has its size, and is what the window has at its centre.</summary>
        static void Press(Control b) => MainWindow.Ui(() =>
        {
            // A button counts as clickable only if, after converting its centre through screen
            // coordinates, the parent's child at that point is the button itself, so a covered
            // button fails.
            var c = new System.Drawing.Point(b.Width / 2, b.Height / 2);
            Assert.True(b.Visible && b.Width > 20 && b.Height > 20 && b.Parent.GetChildAtPoint(b.Parent.PointToClient(b.PointToScreen(c))) == b, b.Name + " cannot be seen");
            MainWindow.Click(b);
        });

        static void Wait(Func<bool> done, string what) => MainWindow.Wait(done, what, 60000);

        public static void Window(string[] args) => MainWindow.Background(args, () =>
        {
            // The kp folder lies next to the program's own folder.
            var dir = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "kp");
            var kp = Process.Start(new ProcessStartInfo("mono", "kp.exe --dir \"" + dir + "\"") { UseShellExecute = false, WorkingDirectory = dir });
            try
            {
                MainWindow.Ui(() => MainWindow.DiskLogin(MainWindow.F));
                var host = ImportInvoicePluginHost.GetSingleton();
                // Both the disk connection and the login must be set before the import button is
                // looked for.
                Wait(() => host.ConnectSkpxx != null && host.SkpLogin != null, "the helper has no disk login");
                // Returns true for a dialog it handled and false to leave any other dialog alone.
                MainWindow.Answer = d =>
                {
                    if (d is ImportExcleDiagleForm x)
                    {
                        // The import dialog gets the one-line sheet W1 and a file name, then is
                        // confirmed.
                        x.InpurtDateTable = ImportInvoiceTests.Sheet("W1");
                        ((TextBox)MainWindow.Get(x, "txtName")).Text = "开票.xls";
                        MainWindow.Call(x, "colButConfirm_Click");
                    }
                    else if (d is PrintPdfForm p) MainWindow.Call(p, "printBtn_Click");
                    else if (d.Text == "批量开票提示") d.DialogResult = DialogResult.OK;
                    else return false;
                    return true;
                };
                var monitor = new KpWindowFound();
                host.RegisterPluginEventBroker(monitor);
                // A window from (100,100) to (900,700), a tool panel strip from y 130 to 170, and
                // a print button from x 300 to 360 inside that strip.
                monitor.Publish(new KpWindowsItem { kpWindowInfo = At(100, 100, 900, 700), keToolPanleInfor = At(100, 130, 900, 170), PrintInfor = At(300, 135, 360, 165) });
                Button overlay = null;
                // Every open form is searched on the UI thread for a button with text 导入开票.
                Wait(() => (overlay = MainWindow.Ui(() => Application.OpenForms.Cast<Form>().SelectMany(MainWindow.All).OfType<Button>().FirstOrDefault(b => b.Text == "导入开票"))) != null, "no 导入开票 button on kp's window");
                MainWindow.Shot(MainWindow.F, "kp-overlay");
                Press(overlay);
                ImportExcleKpControl tab = null;
                Wait(() => (tab = MainWindow.Ui(() => MainWindow.Shown<ImportExcleKpControl>(MainWindow.F))) != null, "import tab not shown");
                var grid = (DataGridView)MainWindow.Get(tab, "fpDgv");
                // Each step waits for rows and for the busy layer to go, ticks the first cell of
                // the first row, then presses the named button.
                Action<string, string> button = (name, what) =>
                {
                    Wait(() => MainWindow.Ui(() => grid.Rows.Count > 0 && !tab.IsBusyOpaqueLayer()), "rows before " + what);
                    MainWindow.Ui(() => grid.Rows[0].Cells[0].Value = true);
                    Press((Control)MainWindow.Get(tab, name));
                };
                button("startKpBtn", "issue");
                // Dialog texts are read under the lock on MainWindow.Dialogs.
                Wait(() => { lock (MainWindow.Dialogs) return MainWindow.Dialogs.Any(b => b.Contains("批量开票全部成功")); }, "issued");
                // The window hides while kp.exe issues; the tray icon brings it back.
                MainWindow.Ui(() => typeof(NotifyIcon).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(MainWindow.F.notifyIcon, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }));
                MainWindow.Shot(MainWindow.F, "import-tab");
                button("pushbtn", "push");
                // The null-conditional test covers the time before row W1 exists.
                Wait(() => Fp026Business.QueryFp("W1")?.tsjg == true, "pushed");
                var fp = Fp026Business.QueryFp("W1");
                button("fpglBtn", "download");
                // The PDF is named by invoice code and number under DzfpDir.
                Wait(() => File.Exists(host.SystemConfig.DzfpDir + "\\" + fp.fpdm + "_" + fp.fphm + ".pdf"), "downloaded");
                // Done before the print button, so the script exists and the count is a baseline.
                var printed = PrintToCups();
                button("printBtn", "print");
                // Waits until the CUPS folder holds more files than before printing.
                Wait(() => Directory.GetFiles(CupsPdfDir).Length > printed, "nothing printed to " + CupsPdfDir);
            }
            finally { kp.Kill(); }
        });
    }
}
