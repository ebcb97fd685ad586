/*
 * Runs service scenarios in a child process. Each fact calls Run, which starts VendorStandIn and
 * DiskStandIn and copies the launcher into a new temp root with a kp folder and system.ini. Run
 * points http_proxy at the vendor port and runs the named scenario through TestPaths.RunIn,
 * passing the disk's data folder first. Afterwards it returns the vendor's /test/state text. In
 * the child, Go loads plugins and registers them and the Ui subscriber with the broker, and Ui
 * writes each published event to the shared Log. Scenarios call Mark to set the search start and
 * Expect to poll Log from there, while Plug inserts or removes the disk by deleting or writing a
 * "removed" file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.InvoiceManagement;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.RecommendedApplication;
using SellaVia.Cszs.Mode.SysData;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.FpKjMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Xunit;

namespace SellaVia.Tests
{
    /// <summary>Issue 12's jobs through 006's services, loaded and registered with the broker as the main window does, against the stand-ins.</summary>
    public class ServicesTests
    {
        /// <summary>
        /// Skpkl is written into the disk's device.xml by Run and handed back by Ui when the
        /// services ask for it. Keypwd is only given in the SetSkpKey reply.
        /// </summary>
        const string Nsrsbh = "91110000000000000X", Skpbh = "661500000001", Skpkl = "11112222", Keypwd = "12345678";

        // ---- test side: stand-ins, a private program folder, one child process per scenario ----

        static string Run(string job, Action<VendorStandIn, string> prepare = null, params string[] args)
        {
            using (var vendor = new VendorStandIn())
            using (var disk = new DiskStandIn())
            {
                var dev = Path.Combine(disk.DataDir, "device.xml");
                // Replaces the literal default skpkl element. If device.xml lacks that exact text,
                // Replace changes nothing and the disk keeps its own value.
                File.WriteAllText(dev, File.ReadAllText(dev).Replace("<skpkl>88888888</skpkl>", "<skpkl>" + Skpkl + "</skpkl>"));
                // The "removed" marker makes the disk start unplugged; scenarios plug it in with
                // Plug(true) after seeing UnLogin.
                File.WriteAllText(Path.Combine(disk.DataDir, "removed"), "");
                var root = TestPaths.NewTempDir();
                var prog = TestPaths.CopyProgram(Path.Combine(TestPaths.Install, "SellaViaCszsLauncher"), root, "SellaViaCszsLauncher");
                Directory.CreateDirectory(Path.Combine(root, "kp"));
                File.WriteAllText(Path.Combine(root, "kp", "system.ini"), "[WSCB_HTTP]\r\nip=\r\nport=\r\nurl=\r\n");
                // prepare runs after the copy, so it can edit the copied program's files (as L20
                // does) or seed vendor data through Put.
                prepare?.Invoke(vendor, prog);
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + vendor.Port);
                Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
                // Gives the run a 180000 ms limit. The finally block clears the proxy variables
                // even when the run fails.
                try { TestPaths.RunIn(prog, "SellaVia.Tests.ServicesTests." + job, 180000, new[] { disk.DataDir }.Concat(args).ToArray()); }
                finally
                {
                    Environment.SetEnvironmentVariable("http_proxy", null);
                    Environment.SetEnvironmentVariable("no_proxy", null);
                }
                // Proxy = null sends the state request straight to the vendor server.
                using (var wc = new WebClient { Proxy = null, Encoding = Encoding.UTF8 })
                    return wc.DownloadString("http://127.0.0.1:" + vendor.Port + "/test/state");
            }
        }

        /// <summary>
        /// Posts JSON under a section to the vendor's /test/put; the key parameter is left out when
        /// key is null.
        /// </summary>
        static void Put(VendorStandIn vendor, string section, string key, string json)
        {
            using (var wc = new WebClient { Proxy = null, Encoding = Encoding.UTF8 })
                wc.UploadString("http://127.0.0.1:" + vendor.Port + "/test/put?section=" + section + (key == null ? "" : "&key=" + key), json);
        }

        [Fact]
        public void L4_TheDiskIsDetectedLoggedInAndLoggedOut() => Run(nameof(L4));

        /// <summary>
        /// L4 only needs the child to exit cleanly, while L13 also needs an "invoices" entry in the
        /// vendor state.
        /// </summary>
        [Fact]
        public void L13_InvoicesOfTheDiskAreStoredAndUploaded() => Assert.Contains("\"invoices\"", Run(nameof(L13)));

        [Fact]
        public void L17_FeeReminderAndAnnouncementArePoppedAfterLogin() => Run(nameof(L17), (vendor, prog) =>
        {
            // The fee record is keyed by taxpayer and disk numbers joined with an underscore. Its
            // dates are relative to now: start one year back, end ten days ahead.
            Put(vendor, "fees", Nsrsbh + "_" + Skpbh, "{\"kssj\":\"" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd") + "\",\"jssj\":\"" + DateTime.Now.AddDays(10).ToString("yyyy-MM-dd") +
                "\",\"tqtsts\":30,\"tsjf\":\"1\",\"jgsj\":5,\"jgdw\":0,\"tsnr\":\"请续费\",\"je\":36000}");
            // UPDATETIME joins today's date and time with an escaped \n\t\t sequence inside the
            // JSON string.
            Put(vendor, "notices", null, "{\"NSRSBH\":\"" + Nsrsbh + "\",\"MSG\":\"您有一笔税款待缴\",\"FREQ\":\"1\",\"ID\":\"n1\",\"UPDATETIME\":\"" + DateTime.Now.ToString("yyyy-MM-dd") +
                "\\n\\t\\t" + DateTime.Now.ToString("HH:mm:ss") + "\",\"TYPE\":\"1\",\"COMNAME\":\"示例\"}");
            // The title 公告一 is what L17 expects to be popped after login.
            Put(vendor, "messages", null, "{\"MSG_ID\":\"m1\",\"TITLE\":\"公告一\",\"SUMMARY\":\"s\",\"HTML_PATH\":\"/msg/m1.html\",\"MSG_TYPE\":\"1\",\"CLI_VIEW_TYPE\":\"2\"," +
                "\"CREATE_PERSON\":\"系统\",\"PUB_DATE\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"nsrsbh\":\"\"}");
        });

        [Fact]
        public void L20_FtpDownloadResumesAndHttpDownloadCompletes()
        {
            using (var ftp = new FtpServer())
            {
                var src = Path.Combine(ftp.Dir, "CszsResource", "JS_PrinterDrivers", "drv.bin");
                Directory.CreateDirectory(Path.GetDirectoryName(src));
                // Seed 1 makes the 300000 bytes the same on every run. The child reads them from
                // src, its second argument.
                var data = new byte[300000];
                new Random(1).NextBytes(data);
                File.WriteAllBytes(src, data);
                Run(nameof(L20), (vendor, prog) =>
                {
                    var pub = Path.Combine(prog, "SystemFolder", "PublishApp.pubApp");
                    // Sets every "Port": value in the copied PublishApp.pubApp to the FTP server's
                    // port; the pattern allows spaces after the colon.
                    File.WriteAllText(pub, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(pub), "\"Port\": *\\d+", "\"Port\": " + ftp.Port));
                    Directory.CreateDirectory(Path.Combine(vendor.DataDir, "files", "apps"));
                    // The HTTP file holds the reversed bytes, so the two downloads cannot be
                    // mistaken for each other.
                    File.WriteAllBytes(Path.Combine(vendor.DataDir, "files", "apps", "app.bin"), data.Reverse().ToArray());
                }, src);
                // The child writes the first 150000 of 300000 bytes as a partial file. A completed
                // FTP transfer of exactly 150000 bytes therefore shows the download resumed
                // instead of restarting.
                Assert.Contains("drv.bin completed=1 bytes=150000", File.ReadAllText(ftp.Log));
            }
        }

        [Fact]
        public void L22_TimersInstallReportHeartbeatAppsAndKpNetwork()
        {
            var state = Run(nameof(L22), (vendor, prog) =>
            {
                Directory.CreateDirectory(Path.Combine(vendor.DataDir, "files", "apps"));
                File.WriteAllBytes(Path.Combine(vendor.DataDir, "files", "apps", "a1.png"), Convert.FromBase64String(
                    "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
                // The record's image URL names a1.png under files/apps, the file written just
                // above.
                Put(vendor, "apps", null, "{\"id\":\"a1\",\"yymc\":\"推荐一\",\"tbxzurl\":\"http://files.vendor.example:8280/apps/a1.png\",\"yyjj\":\"j\",\"yyxqurl\":\"http://x/\"}");
            });
            Assert.Contains("\"installs\"", state);
            Assert.Contains("\"devices\"", state);
        }

        // ---- scenario side: runs in the program folder; args[0] is the disk stand-in's data folder ----

        static readonly List<string> Log = new List<string>();
        /// <summary>
        /// Start index in Log for Expect, set by Mark.
        /// </summary>
        static int From;
        /// <summary>
        /// The disk's data folder, from args[0]; Plug writes the marker here.
        /// </summary>
        static string Dev;

        /// <summary>
        /// The prefix "HH:mm:ss.fff " is 13 characters, which Expect strips with Substring(13).
        /// Every Log access is under lock(Log) because broker handlers write from other threads.
        /// </summary>
        static void L(string s) { lock (Log) Log.Add(DateTime.Now.ToString("HH:mm:ss.fff ") + s); }
        static void Mark() { lock (Log) From = Log.Count; }
        /// <summary>
        /// Polls every 100 ms until the deadline, returning the first entry from From onward that
        /// matches with its prefix removed. Expect does not advance From, so successive calls
        /// without Mark check presence, not order.
        /// </summary>
        static string Expect(Func<string, bool> p, string what, int ms = 30000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(100))
                lock (Log) { var s = Log.Skip(From).FirstOrDefault(x => p(x.Substring(13))); if (s != null) return s; }
            throw new Xunit.Sdk.XunitException("missing: " + what);
        }
        static string Expect(string prefix, int ms = 30000) => Expect(s => s.StartsWith(prefix), prefix, ms);
        static void Plug(bool inserted) { var f = Path.Combine(Dev, "removed"); if (inserted) File.Delete(f); else File.WriteAllText(f, ""); }

        /// <summary>Runs a scenario with the window's part played and its modal boxes closed; the process ends with its result.</summary>
        static void Go(string[] args, Action<Ui, StartFormPluginHost> body)
        {
            try
            {
                Dev = args[0];
                // Background watcher: every 300 ms it logs "MessageBox " plus the title of each
                // open form and posts Close to it, ignoring failures. ToList copies OpenForms
                // before the loop.
                new Thread(() =>
                {
                    while (true)
                    {
                        Thread.Sleep(300);
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        {
                            L("MessageBox " + f.Text);
                            try { f.BeginInvoke(new Action(f.Close)); } catch { }
                        }
                    }
                }) { IsBackground = true }.Start();
                CszsParamConfig.HttpApiHost = "api.vendor.example:8280";
                // The PC ID that the program's first start stores (LauncherTests.L1_FirstStartRegistersThePcAndRestarts).
                SellaVia.Cszs.Business.RunCheckUpdate.SystemUpdate.StartUpdateDb();
                var host = StartFormPluginHost.GetSingleton();
                host.AppVsion = "1.0.0.1";
                var ui = new Ui();
                // Ui is registered before any plugin loads, so its subscriptions exist before the
                // first publication.
                host.RegisterPluginEventBroker(ui);
                // Loads the plugins from two folders, given three interface types and three
                // PluginType values.
                PluginLoader.LoadAllPluginFile(new[] { typeof(IPubServerPlugin), typeof(ITableButtonPlugin), typeof(ISubClientPlugin) }, new[] { "PluginServer", "CszsLauncher" },
                    new[] { PluginType.Both, PluginType.Normal, PluginType.Client }, true);
                // Every plugin gets the host and a broker registration before PubSystemLoadFinish;
                // server plugins start only after it.
                foreach (var p in PluginLoader.SubClientPlugins) { p.PluginHost = host; host.RegisterPluginEventBroker(p); }
                foreach (var p in PluginLoader.ServerPlugins) { p.PluginHost = host; host.RegisterPluginEventBroker(p); }
                host.PubSystemLoadFinish(true);
                foreach (var p in PluginLoader.ServerPlugins) p.Start();
                body(ui, host);
            }
            catch (Exception e)
            {
                // Prints the exception and the whole log to stderr, then ends the process with
                // code 1. Code 0 follows only when body returns.
                lock (Log) Console.Error.WriteLine(e + "\n--- log:\n" + string.Join("\n", Log));
                MainWindow._exit(1);
            }
            MainWindow._exit(0);
        }

        /// <summary>
        /// Waits for the initial UnLogin, then marks and plugs the disk in. The login may take up
        /// to 60 seconds.
        /// </summary>
        static void Login()
        {
            Expect("UserLoadData UnLogin");
            Mark();
            Plug(true);
            Expect("UserLoadData SkpLogin", 60000);
        }

        public static void L4(string[] args) => Go(args, (ui, host) =>
        {
            Expect("UserLoadData UnLogin");
            Mark();
            Plug(true);
            Expect("FaxDiscConnectState True");
            // A dialog during login is expected; the watcher thread logs and closes it.
            Expect("MessageBox");
            Expect("SetSkpkl");
            Expect("SetSkpKey");
            Expect("UserLoadData SkpLogin", 60000);
            var u = host.SkpLogin;
            Assert.Equal(LoginTypeEnum.SkpLogin, u.LoginType);
            Assert.Equal(Nsrsbh, u.Nsrsbh);
            // The disk's info file is named after Skpbh inside the user's personal folder.
            Assert.True(File.Exists(u.GetPersionDir() + "\\" + u.Skpbh + ".skpxx"));
            Assert.Equal(Nsrsbh, new UserLoginBusiness().QuerySkpxx(UserLoginBusiness.GetSqliteConnectStr(u.GetPersionDir(), u.Skpbh))?.nsrsbh);
            Assert.Equal(Skpkl, host.SystemConfig.DefSkpkl);
            // Mark before unplugging so the earlier UnLogin line cannot satisfy the check below.
            Mark();
            Plug(false);
            Expect("FaxDiscConnectState False");
            Expect("UserLoadData UnLogin");
            Assert.Equal(LoginTypeEnum.UnLogin, host.SkpLogin.LoginType);
        });

        public static void L13(string[] args) => Go(args, (ui, host) =>
        {
            Login();
            // 100.00 at rate 0.13 gives tax 13.00 and a total of 113.00.
            var kp = new T_Fpkj004 { ghdwmc = "购方公司", ghdwsbh = "91330000000000000Y", hjje = "100.00", hjse = "13.00", jshj = "113.00", kpr = "张三", kplx = "0", tspz = "00" };
            var mx = new List<Ifpkj_mx> { new T_Fpkj004_mx { spmc = "办公用品", spsl = "1", dj = "100", je = "100.00", sl = "0.13", se = "13.00", spbm = "1060201070000000000" } };
            var issued = new FPKJReply();
            // The invoice is issued straight on the disk, and the reply's returncode must be all
            // zeros.
            issued.Decode(SkpFycWorkHelper.MyOperateDisk(kp.EncodeSkpKpXml(host.SkpLogin.RegSkpxx, mx), 2048));
            Assert.Equal("00000000", issued.returncode);
            // The range runs from the first of the current month to now, so it contains the
            // invoice just issued.
            var r = new SysnSkpFpDataRquest { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now, UserLogin = host.SkpLogin, RequestFrom = RequestFromEnum.Main };
            Mark();
            ui.Sysn(r);
            Expect("ReplySysnData", 120000);
            Assert.True(r.IsSuccess, r.SysDataResult);
            // The result text must mention 1张, the one issued invoice.
            Assert.Contains("1张", r.SysDataResult);
            var d = new SysnDbFpDataRquest();
            Mark();
            ui.SysnDb(d);
            Expect("ReplySysnDbFp", 120000);
            // The upload must count exactly one invoice and report it done.
            Assert.True(d.IsSuccess && d.TotalCount == 1 && d.DoSuccessCount == 1, d.DoSuccessCount + "/" + d.TotalCount + " " + d.SysDataResult);
        });

        public static void L17(string[] args) => Go(args, (ui, host) =>
        {
            Login();
            // Matches a Pop or Dialog line from Ui whose subject contains the fee service's title
            // and that ends with the logged-in taxpayer number.
            Expect(s => s.Contains("[系统服务] 缴费通知服务") && s.EndsWith("user=" + Nsrsbh), "fee reminder for the logged-in taxpayer");
            Expect("Pop [系统] 公告一");
        });

        public static void L20(string[] args) => Go(args, (ui, host) =>
        {
            Login();
            // Paths are built by concatenation, so the folder keeps a trailing backslash; TrimEnd
            // removes it for the create.
            string dir = Path.Combine(Path.GetTempPath(), "sv-down-" + Guid.NewGuid().ToString("N")) + "\\";
            Directory.CreateDirectory(dir.TrimEnd('\\'));
            byte[] all = File.ReadAllBytes(args[1]);
            // Saved under the temp extension, the first half plays a partly finished download.
            File.WriteAllBytes(dir + "drv.bin" + UpdateParamConfig.DownTempExtesion, all.Take(all.Length / 2).ToArray());
            Mark();
            ui.Down(new SingleFileDownMode { UrlType = UrlType.Ftp, DownFileUrlDir = "/CszsResource/JS_PrinterDrivers", DownFileName = "drv.bin",
                SaveFileDir = dir, SaveFileName = "drv.bin", SaveFilePath = dir + "drv.bin", IsNeedPopDownFinish = true });
            Expect("DownFinish " + dir + "drv.bin");
            Assert.Equal(all, File.ReadAllBytes(dir + "drv.bin"));
            Mark();
            ui.Down(new SingleFileDownMode { UrlType = UrlType.OutCustomDownUrl, DownFileUrl = "http://files.vendor.example:8280/apps/app.bin",
                SaveFileDir = dir, SaveFileName = "app.bin", SaveFilePath = dir + "app.bin", IsNeedPopDownFinish = true });
            Expect("DownFinish " + dir + "app.bin");
            Assert.Equal(all.Reverse().ToArray(), File.ReadAllBytes(dir + "app.bin"));
        });

        public static void L22(string[] args) => Go(args, (ui, host) =>
        {
            // The day and minute ticks must arrive within ten seconds of start.
            Expect("DayTick 1", 10000);
            Expect("MinuteTick 35", 10000);
            Expect("ReplyUploadInstatllState True");
            Assert.True(host.SystemConfig.IsInstallStateSend);
            Login();
            Expect("OnlineState True");
            Expect("RecommendedApps 推荐一");
            var image = CszsParamConfig.RecommendedAppDownImagePath + "\\a1.png";
            // The predicate ignores the log entry and checks a file, so it is tested only while
            // entries from From onward exist; the lines after Login's Mark provide them.
            Expect(s => File.Exists(image), "recommended app image " + image, 15000);
            Expect(s => File.ReadAllText(CszsParamConfig.KpSysteminiFilePath).Contains("ip=127.0.0.1"), "kp network in system.ini", 15000);
        });

        /// <summary>The main window's part: answers the password requests and records what the services publish.</summary>
        public class Ui : ISubscriberSetSkpkl, ISubscriberSetSkpKey, ISubscriberShowPopNotifacion, ISubscriberShowFormNotifaction, ISubscriberUserLoadData,
            ISubscriberFaxDiscConnectState, ISubscriberReplySysnSkpFp, ISubscriberReplySysnDbFp, ISubscriberOnlineStateResult, ISubscriberLoadAppReCommadApp,
            ISubscriberDownFinish, ISubscriberReplyUploadInstatllState, ISubscriberMinuteTimeTick, ISubscriberTimeTick,
            IPublisherRequestSysnSkpFp, IPublisherRequestSysnDbFp, IPublisherRequestDownFile
        {
            /// <summary>
            /// LoginType 1 gives "SkpLogin" and any other value "UnLogin", followed by the taxpayer
            /// number; the prefixes Expect waits for are built this way.
            /// </summary>
            static string Kind(UserLoginMode u) => ((int)u.LoginType == 1 ? "SkpLogin" : "UnLogin") + " " + u.Nsrsbh;
            /// <summary>
            /// Answers the password request by setting the host's current input to Skpkl.
            /// </summary>
            public void HandleSetSkpkl(object s, EventBrokerArgs<bool> e) { L("SetSkpkl"); StartFormPluginHost.GetSingleton().CurrentInpurtSkpkl = Skpkl; }
            /// <summary>
            /// Fills the login message's yhcs with the disk password and key password.
            /// </summary>
            public void HandleSetSkpKey(object s, EventBrokerArgs<UserLoginMode> e) { L("SetSkpKey"); e.Data.Message.yhcs = new T_Yhcs { Skpkl = Skpkl, keypwd = Keypwd }; }
            public void HandleShowPopNotifacion(object s, EventBrokerArgs<UseNotifactionMode> e) =>
                L("Pop [" + e.Data.Message.Notifaction.FormAddress + "] " + e.Data.Message.Notifaction.Subject + " user=" + e.Data.Message.UserLogin?.Nsrsbh);
            public void HandleShowFormNotifaction(object s, EventBrokerArgs<List<UseNotifactionMode>> e)
            {
                foreach (var n in e.Data.Message) L("Dialog [" + n.Notifaction.FormAddress + "] " + n.Notifaction.Subject + " user=" + n.UserLogin?.Nsrsbh);
            }
            public void HandleUserLoadData(object s, EventBrokerArgs<UserLoginMode> e) => L("UserLoadData " + Kind(e.Data.Message));
            public void HandleFaxDiscConnectState(object s, EventBrokerArgs<bool> e) => L("FaxDiscConnectState " + e.Data.Message);
            public void HandlerReplySysnSkpFp(object s, EventBrokerArgs<SysnSkpFpDataRquest> e) => L("ReplySysnData " + e.Data.Message.IsSuccess);
            public void HandlerReplySysnDbFp(object s, EventBrokerArgs<SysnDbFpDataRquest> e) => L("ReplySysnDbFp " + e.Data.Message.IsSuccess);
            /// <summary>
            /// A null reply wrapper logs "OnlineState " with nothing after it, which does not match
            /// "OnlineState True".
            /// </summary>
            public void HandleOnlineStateResult(object s, EventBrokerArgs<UserLoginMode> e) => L("OnlineState " + e.Data.Message.LoginReplyWarper?.result);
            public void HandleLoadAppReCommadApp(object s, EventBrokerArgs<List<AppMode>> e) => L("RecommendedApps " + string.Join(",", e.Data.Message.Select(a => a.name)));
            public void HandleReplyDownFinish(object s, EventBrokerArgs<SingleFileDownMode> e) => L("DownFinish " + e.Data.Message.SaveFilePath);
            public void HandleReplyUploadInstatllState(object s, EventBrokerArgs<bool> e) => L("ReplyUploadInstatllState " + e.Data.Message);
            public void HandleMinuteTimeTick(object s, EventBrokerArgs<int> e) => L("MinuteTick " + e.Data.Message);
            public void HandleDayTimeTick(object s, EventBrokerArgs<int> e) => L("DayTick " + e.Data.Message);
            public event EventHandler<EventBrokerArgs<SysnSkpFpDataRquest>> RequestSysnSkpFpEvent;
            public event EventHandler<EventBrokerArgs<SysnDbFpDataRquest>> RequestSysnDbFpEvent;
            public event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownFileEvent;
            /// <summary>
            /// These raise the request events with no null check, so each needs a handler attached
            /// before it is called.
            /// </summary>
            public void Sysn(SysnSkpFpDataRquest r) => RequestSysnSkpFpEvent(this, new EventBrokerArgs<SysnSkpFpDataRquest>(new MessageData<SysnSkpFpDataRquest>(r)));
            public void SysnDb(SysnDbFpDataRquest r) => RequestSysnDbFpEvent(this, new EventBrokerArgs<SysnDbFpDataRquest>(new MessageData<SysnDbFpDataRquest>(r)));
            public void Down(SingleFileDownMode d) => RequestDownFileEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(d)));
        }
    }
}
