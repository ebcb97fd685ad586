using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Launcher.LauncherForm;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Mode.UserConfig;
using Xunit;

namespace SellaVia.Tests
{
    /// <summary>
    /// The main window started through its own Program.Main in a private copy of the install tree, with the stand-ins up.
    /// Test side: Run. Scenario side (inside the program folder): Start / Background and the helpers below.
    /// </summary>
    public static class MainWindow
    {
        /// <summary>Runs the public static scenario "SellaVia.Tests.Class.Method"; it must end by writing Method.ok.
        /// With ftp, the vendor's address service names an FTP server whose folder is the scenario's args[2].</summary>
        public static void Run(string scenario, bool disk = false, bool kpExe = false, bool tray = false, bool ftp = false)
        {
            var root = TestPaths.NewTempDir();
            var folder = TestPaths.CopyProgram(Path.Combine(TestPaths.Install, "SellaViaCszsLauncher"), root, "SellaViaCszsLauncher");
            var kp = TestPaths.CopyProgram(Path.Combine(TestPaths.Install, "kp"), root, "kp");
            if (kpExe)
            {
                File.Copy(Path.Combine(TestPaths.Root, "stubs", "KpExe", "bin", "Debug", "kp.exe"), Path.Combine(kp, "kp.exe"));
                Directory.CreateDirectory(Path.Combine(kp, "661500000001"));
            }
            if (tray) TestPaths.CopyProgram(Path.Combine(TestPaths.Install, "SellaViaCszsTray"), root, "SellaViaCszsTray");
            // No disk: the disk library asks a port where nothing listens, so a stand-in left on its default port cannot answer.
            Environment.SetEnvironmentVariable("SKPDEVICE_PORT", VendorStandIn.FreePort().ToString());
            using (var files = ftp ? new FtpServer() : null)
            using (var vendor = new VendorStandIn(ftp ? "--ftp 127.0.0.1:" + files.Port + " --ftp-user sellavia --ftp-pass sellavia --ftp-dir /" : ""))
            using (disk ? new DiskStandIn() : null)
            {
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + vendor.Port);
                Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
                try { TestPaths.RunIn(folder, scenario, 180000, vendor.Port.ToString(), vendor.DataDir, files?.Dir); }
                finally
                {
                    foreach (var v in new[] { "http_proxy", "no_proxy", "SKPDEVICE_PORT" }) Environment.SetEnvironmentVariable(v, null);
                    // What the scenario left running from its copy (e.g. the crash reporter) goes with it.
                    Running.Kill(root);
                }
                var name = scenario.Substring(scenario.LastIndexOf('.') + 1);
                Assert.True(File.Exists(Path.Combine(folder, name + ".ok")), name + " ended without finishing");
            }
        }

        // ---- scenario side ----

        public static int Port;
        public static string VendorData;
        public static CszsLauncherForm F;
        /// <summary>Type and texts of each modal dialog or message box seen; each is cancelled unless Answer returns true.</summary>
        public static readonly List<string> Dialogs = new List<string>();
        public static Func<Form, bool> Answer;

        /// <summary>Hears the end of the start-up login, the tab notices and the exit notice.</summary>
        public sealed class Listener : ISubscriberUserLoadData, ISubscriberApplicationExitNotice, ISubscriberNavigationPluginModule, ISubscriberLeavePluginModule
        {
            public volatile bool Loaded;
            public string Exit;
            public readonly List<string> Tabs = new List<string>();
            public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> e) => Loaded = true;
            public void HandleNavigationToModule(object sender, EventBrokerArgs<SellaVia.CommonPluginCore.Core.TabNavigationMode> e) => Tabs.Add("+" + e.Data.Message.TabName);
            public void HandleLeavePluginModule(object sender, EventBrokerArgs<string> e) => Tabs.Add("-" + e.Data.Message);
            public void HandleApplicationExitNotice(object sender, EventBrokerArgs<string> e) => Exit = e.Data.Message;
        }

        public static readonly Listener Heard = new Listener();

        /// <summary>Runs check on the UI thread once the window is shown and the start-up login has ended, then closes the window.</summary>
        public static void Start(string[] args, Action<CszsLauncherForm> check, [CallerMemberName] string name = null) =>
            Background(args, () => Ui(() => check(F)), name);

        /// <summary>As Start, with body on a worker thread (Ui runs a piece of it on the UI thread).</summary>
        public static void Background(string[] args, Action body, [CallerMemberName] string name = null)
        {
            Exception failure = null;
            Port = int.Parse(args[0]);
            VendorData = args[1];
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(Heard);
                new Thread(() =>
                {
                    while (F == null) { Thread.Sleep(200); F = Application.OpenForms.OfType<CszsLauncherForm>().FirstOrDefault(x => x.Visible); }
                    for (int i = 0; i < 300 && !Heard.Loaded; i++) Thread.Sleep(200);
                    Thread.Sleep(1000);
                    try { Assert.True(Heard.Loaded, "the start-up login did not end"); body(); } catch (Exception ex) { failure = ex; }
                    if (!F.IsDisposed) Ui(() => F.Close());
                    // Mono's Application.Run now and then misses that its main form was closed: the scenario ends here then.
                    Thread.Sleep(15000);
                    End(failure, name);
                }) { IsBackground = true }.Start();
                // A dialog left open would hold the scenario: name what is open, then give up.
                new Thread(() =>
                {
                    Thread.Sleep(170000);
                    try { Console.Error.WriteLine("hung with open: " + string.Join(" | ", Application.OpenForms.Cast<Form>().Select(x => x.GetType().Name + " " + x.Text)) + "\n--- dialogs:\n" + string.Join("\n", Dialogs)); } catch (Exception) { }
                    _exit(2);
                }) { IsBackground = true }.Start();
                var seen = new HashSet<Form>();
                var closer = new System.Windows.Forms.Timer { Interval = 300 };
                closer.Tick += (s, e) =>
                {
                    foreach (var d in Application.OpenForms.Cast<Form>().Where(x => x != F && !seen.Contains(x) &&
                        (x.Modal && x.DialogResult == DialogResult.None || x.GetType().Name == "SellaViaMessageForm" || x.GetType().Name == "WaitTaskForm")).ToList())
                    {
                        seen.Add(d);
                        lock (Dialogs) Dialogs.Add(d.GetType().Name + ":" + d.Text + "|" + string.Join("|", All(d).Select(c => c.Text)));
                        if (Answer != null && Answer(d)) continue;
                        if (d.Modal) d.DialogResult = DialogResult.Cancel; else d.Close();
                    }
                };
                closer.Start();
                // The PC as its first start leaves it (LauncherTests.L1_FirstStartRegistersThePcAndRestarts): an ID is stored.
                SellaVia.Cszs.Business.RunCheckUpdate.SystemUpdate.StartUpdateDb();
                typeof(CszsLauncherForm).Assembly.GetType("SellaVia.Cszs.Launcher.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new string[0] });
            }
            catch (Exception ex) { failure = ex; }
            End(failure, name);
        }

        /// <summary>Background services keep threads alive; the scenario's outcome is its exit code.</summary>
        static void End(Exception failure, string name)
        {
            if (failure == null) File.WriteAllText(Path.Combine(Application.StartupPath, name + ".ok"), "");
            if (failure != null) lock (Dialogs) Console.Error.WriteLine(failure + "\n--- dialogs:\n" + string.Join("\n", Dialogs) + "\n--- log:\n" + string.Join("\n",
                Directory.GetFiles(Path.Combine(Application.StartupPath, "logs")).SelectMany(File.ReadAllLines).Where(l => !l.StartsWith(" ") && (l.Contains("WARN") || l.Contains("ERROR"))).Take(30)));
            _exit(failure == null ? 0 : 1);
        }

        /// <summary>Ends the process at once: Mono's Environment.Exit now and then hangs with the window's threads about.</summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        internal static extern void _exit(int status);

        public static void Ui(Action a) => F.Invoke(a);
        public static void Later(Action a) => F.BeginInvoke(a);
        public static T Ui<T>(Func<T> f) => (T)F.Invoke(f);

        /// <summary>On a worker thread: waits until done.</summary>
        public static void Wait(Func<bool> done, string what, int ms = 30000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(200)) if (done()) return;
            lock (Dialogs) throw new Xunit.Sdk.XunitException("timed out: " + what + "\n--- dialogs:\n" + string.Join("\n", Dialogs));
        }

        public static bool Seen(string part) { lock (Dialogs) return Dialogs.Any(d => d.Contains(part)); }

        /// <summary>On the UI thread: pumps messages until done.</summary>
        public static void Until(Func<bool> done, string what, int ms = 20000)
        {
            for (int i = 0; i < ms / 50 && !done(); i++) { Application.DoEvents(); Thread.Sleep(50); }
            Assert.True(done(), what);
        }

        public static void Pump(int ms) { for (int i = 0; i < ms / 50; i++) { Application.DoEvents(); Thread.Sleep(50); } }

        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        public static T Shown<T>(CszsLauncherForm f) where T : Control => f.PuginPanle.Controls.OfType<T>().SingleOrDefault(c => c.Visible);

        public static object Get(object o, string field) => o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>For a look at the screen: SV_SHOTS names a folder to save it in.</summary>
        public static void Shot(Form f, string name)
        {
            var dir = Environment.GetEnvironmentVariable("SV_SHOTS");
            if (dir == null) return;
            if (f.InvokeRequired) Thread.Sleep(1500); else Pump(1500);
            System.Diagnostics.Process.Start("import", "-window root \"" + Path.Combine(dir, name + ".png") + "\"").WaitForExit();
        }

        /// <summary>Calls an event handler of a form or control, as its click would.</summary>
        public static void Call(object o, string method) =>
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, new object[] { o, EventArgs.Empty });

        public static void Click(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        public static UserLoginMode Login => StartFormPluginHost.GetSingleton().SkpLogin;

        sealed class Pub : IPublisherReplyUserLogin, IRegisterEvent
        {
            public event EventHandler<EventBrokerArgs<UserLoginMode>> ReplyUserLoginEvent;
            public void Reply(UserLoginMode u) => ReplyUserLoginEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(u)));
        }

        /// <summary>Disk in (on the UI thread): the login asks the disk password (its dialog is cancelled) and ends anonymous, as the
        /// stand-in disk refuses every registration code; then replies the login a registered disk gets.</summary>
        public static void DiskLogin(CszsLauncherForm f)
        {
            Until(() => Dialogs.Any(d => d.StartsWith("AccessSkpStatementForm")), "no password dialog", 60000);
            Until(() => Login != null && Login.LoginType == LoginTypeEnum.Anonymous && f.Enabled, "no anonymous login after the refused registration", 60000);
            var skpxx = new T_RegSkpxx { skpkl = "88888888", keypwd = "12345678", skpbh = "661500000001", nsrsbh = "91110000000000000X", nsrmc = "示例商贸有限公司", swjgdm = "11101050000", fplxdm = "004007026", Id = "661500000001_91110000000000000X" };
            var user = new UserLoginMode { LoginType = LoginTypeEnum.User, RegSkpxx = skpxx, Nsrsbh = skpxx.nsrsbh, Skpbh = skpxx.skpbh, Swjgdm = skpxx.swjgdm, yhcs = new T_Yhcs { Skpkl = "88888888", keypwd = "12345678" } };
            user.UserSetMode = UserSetMode.LoadFile(user, StartFormPluginHost.GetSingleton().SystemConfig.SystemRootFolder);
            var pub = new Pub();
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(pub);
            pub.Reply(user);
            Until(() => Login == user && user.MyShortcutwarper != null && f.Enabled, "window not unlocked for the disk's user");
            Pump(1000);
        }
    }
}
