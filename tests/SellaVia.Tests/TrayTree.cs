using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SellaVia.Tests
{
    /// <summary>
    /// An install tree of the tray, the updater and the publishing tool under a temp folder, the programs renamed
    /// TtTray/TtUpdate/TtLauncher (with a per-run prefix) so that stopping by name reaches only them; the launcher is a stand-in logging its
    /// arguments to runs.txt.
    /// </summary>
    sealed class TrayTree : IDisposable
    {
        public readonly string Root = TestPaths.NewTempDir();
        /// <summary>The programs' names in this test run ("Tt" in TtTray...), unique so that concurrent runs don't stop each other's.</summary>
        static readonly string Prefix = "T" + Guid.NewGuid().ToString("N").Substring(0, 5);
        public static string N(string s) => s.Replace("Tt", Prefix);

        /// <summary>A fresh tree from out/SellaVia: tray and updater at 0.9.0.0, the launcher stand-in at 1.0.0.0.</summary>
        public TrayTree(int ftpPort, bool withTool = false)
        {
            var names = new[] { "SellaViaCszsTray", "SellaViaCszsUpdate" }.Concat(withTool ? new[] { "SellaViaCszsPackagingTool" } : new string[0]);
            foreach (var a in names)
            {
                var n = Ren(a);
                foreach (var f in Directory.GetFiles(Path.Combine(TestPaths.Install, a), "*", SearchOption.AllDirectories))
                {
                    var rel = f.Substring(Path.Combine(TestPaths.Install, a).Length + 1);
                    if (rel.StartsWith("logs") || rel.Contains("State.json")) continue;
                    var to = Path.Combine(Root, n, Ren(rel));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    if (f.EndsWith(".json") || f.EndsWith(".pubApp") || f.EndsWith(".vs"))
                    {
                        var text = Ren(File.ReadAllText(f)).Replace("\"Port\": 2121", "\"Port\": " + ftpPort).Replace("\"Port\": \"2121\"", "\"Port\": \"" + ftpPort + "\"");
                        if (rel.EndsWith("AppUpdateConfig.json")) text = text.Replace("财税助手下载服务", "Tt下载服务").Replace("财税助手更新服务", "Tt更新服务");
                        File.WriteAllText(to, text);
                    }
                    else File.Copy(f, to);
                }
            }
            SetVersion("TtTray", "0.9.0.0");
            SetVersion("TtUpdate", "0.9.0.0");
            Directory.CreateDirectory(P("TtLauncher", "SystemFolder"));
            foreach (var f in Directory.GetFiles(P("TtTray", "SystemFolder"))) File.Copy(f, P("TtLauncher", "SystemFolder", Path.GetFileName(f)));
            File.WriteAllText(P("TtLauncher", "TtLauncher.vs"), File.ReadAllText(P("TtTray", "TtTray.vs")).Replace(N("TtTray"), N("TtLauncher")).Replace("财税助手托盘服务", "财税助手"));
            SetVersion("TtLauncher", "1.0.0.0");
            Stub(P("TtLauncher", "TtLauncher.exe"), "1.0.0.0");
        }

        /// <summary>A copy of the apps of another tree (the published build tree is an up-to-date install).</summary>
        public TrayTree(TrayTree from)
        {
            foreach (var app in new[] { "TtTray", "TtUpdate", "TtLauncher" })
                foreach (var f in Directory.GetFiles(from.P(app), "*", SearchOption.AllDirectories))
                {
                    var to = P(app, f.Substring(from.P(app).Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.Copy(f, to);
                }
        }

        static string Ren(string s) => N(s.Replace("SellaViaCszsTray", "TtTray").Replace("SellaViaCszsUpdate", "TtUpdate").Replace("SellaViaCszsLauncher", "TtLauncher"));

        public string P(params string[] parts) => Path.Combine(Root, N(Path.Combine(parts)));

        public void SetVersion(string app, string version)
        {
            var vs = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(P(app, app + ".vs")));
            vs["AppVesion"] = version;
            File.WriteAllText(P(app, app + ".vs"), JsonConvert.SerializeObject(vs, Formatting.Indented));
        }

        public string Log(string app = "TtTray") => Read(P(app, "logs"), "*.log");
        public string Runs => Read(P("TtLauncher"), "runs.txt");
        public string Dump => Read(Root, "dump.txt");

        static string Read(string dir, string pattern)
        {
            if (!Directory.Exists(dir)) return "";
            var sb = new StringBuilder();
            foreach (var f in Directory.GetFiles(dir, pattern))
                try { using (var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))) sb.Append(r.ReadToEnd()); }
                catch (IOException) { }
            return sb.ToString();
        }

        /// <summary>Starts a program of the tree; with a script its forms are driven by <see cref="TrayDriver"/>.</summary>
        public Process Start(string app, string args = "", string script = null)
        {
            app = N(app);
            var exe = P(app, app + ".exe");
            if (script != null)
            {
                if (!AssemblyName.GetAssemblyName(exe).Name.EndsWith(".Stub")) File.Copy(exe, exe + ".real", true);
                Stub(exe, "1.0.0.0");
                // The stub stands for the installed exe in the file-integrity check.
                var vs = P(app, app + ".vs");
                if (File.Exists(vs)) File.WriteAllText(vs, Regex.Replace(File.ReadAllText(vs), "(\"" + app + "/" + app + ".exe\",\\s*\"FileMd5\": \")[0-9a-f]+", m => m.Groups[1].Value + Md5(exe)));
            }
            else if (File.Exists(exe + ".real"))
            {
                File.Copy(exe + ".real", exe, true);
                File.Delete(exe + ".real");
            }
            Environment.SetEnvironmentVariable("TRAY_DRIVE", script);
            Environment.SetEnvironmentVariable("TRAY_DRIVE_OUT", P("dump.txt"));
            try { return TestPaths.StartMono(exe, args); }
            finally { Environment.SetEnvironmentVariable("TRAY_DRIVE", null); }
        }

        public static string Md5(string file)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "").ToLower();
        }

        public static bool WaitFor(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 4; i++, Thread.Sleep(250)) if (done()) return true;
            return done();
        }

        /// <summary>The command line the programs accept: upper-case hex of the UTF-8 JSON of FormMsgProtocol.</summary>
        public static string Hex(int cmd, string data = null) =>
            BitConverter.ToString(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Cmd = new { value = cmd }, DataLen = data == null ? 0 : data.Length, Data = data }))).Replace("-", "");

        /// <summary>Ends every process running a program of this tree (started by the test or by the programs).</summary>
        public void KillAll()
        {
            Running.Kill(Root);
            Thread.Sleep(300);
        }

        public void Dispose() => KillAll();

        /// <summary>
        /// A small exe whose Main calls TrayDriver.Run of this test assembly; its file version is the given one, and
        /// each emission differs in bytes (MD5) from the last.
        /// </summary>
        internal static void Stub(string path, string fileVersion)
        {
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(Path.GetFileNameWithoutExtension(path) + ".Stub") { Version = new Version(1, 0, 0, 0) },
                AssemblyBuilderAccess.Save, Path.GetDirectoryName(path));
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { fileVersion }));
            ab.DefineVersionInfoResource();
            var tb = ab.DefineDynamicModule("Stub", Path.GetFileName(path)).DefineType("Stub", TypeAttributes.Public);
            var m = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            var il = m.GetILGenerator();
            il.Emit(OpCodes.Ldstr, typeof(TrayDriver).Assembly.Location);
            il.Emit(OpCodes.Call, typeof(Assembly).GetMethod("LoadFrom", new[] { typeof(string) }));
            il.Emit(OpCodes.Ldstr, typeof(TrayDriver).FullName);
            il.Emit(OpCodes.Callvirt, typeof(Assembly).GetMethod("GetType", new[] { typeof(string) }));
            il.Emit(OpCodes.Ldstr, "Run");
            il.Emit(OpCodes.Callvirt, typeof(Type).GetMethod("GetMethod", new[] { typeof(string) }));
            il.Emit(OpCodes.Ldnull);
            il.Emit(OpCodes.Ldc_I4_2);
            il.Emit(OpCodes.Newarr, typeof(object));
            il.Emit(OpCodes.Dup); il.Emit(OpCodes.Ldc_I4_0); il.Emit(OpCodes.Ldarg_0); il.Emit(OpCodes.Stelem_Ref);
            il.Emit(OpCodes.Dup); il.Emit(OpCodes.Ldc_I4_1); il.Emit(OpCodes.Ldstr, "v" + fileVersion + " " + Guid.NewGuid().ToString("N")); il.Emit(OpCodes.Stelem_Ref);
            il.Emit(OpCodes.Callvirt, typeof(MethodBase).GetMethod("Invoke", new[] { typeof(object), typeof(object[]) }));
            il.Emit(OpCodes.Pop);
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(m, PEFileKinds.WindowApplication);
            if (File.Exists(path)) File.Delete(path);
            ab.Save(Path.GetFileName(path));
        }
    }

    /// <summary>
    /// Runs inside a stub: without a X.exe.real beside it, it is the launcher stand-in (logs its arguments and stays);
    /// otherwise it runs X.exe.real's Main and, by script steps "FormType|action|control[=value]" (click, wait, text,
    /// index, close, accept), drives its forms, writing every text the forms show to the dump file.
    /// </summary>
    public static class TrayDriver
    {
        public static void Run(string[] args, string tag)
        {
            var exe = Environment.GetCommandLineArgs()[0];
            if (!File.Exists(exe + ".real"))
            {
                File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "runs.txt"), tag.Split(' ')[0] + " args=" + string.Join(" ", args) + "\n");
                Thread.Sleep(300000);
                return;
            }
            var script = (Environment.GetEnvironmentVariable("TRAY_DRIVE") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var dump = Environment.GetEnvironmentVariable("TRAY_DRIVE_OUT");
            Environment.SetEnvironmentVariable("TRAY_DRIVE", null);
            var real = Assembly.LoadFrom(exe + ".real");
            new Thread(() => Drive(script, dump)) { IsBackground = true }.Start();
            real.EntryPoint.Invoke(null, real.EntryPoint.GetParameters().Length == 0 ? null : new object[] { args });
        }

        static void Drive(string[] script, string dump)
        {
            var seen = new HashSet<string>();
            for (int step = 0, idle = 0; ; Thread.Sleep(300))
            {
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (Exception) { continue; }
                foreach (var f in forms)
                    OnUi(f, () => { foreach (var line in Texts(f, f).Concat(new[] { "form " + f.GetType().Name + " " + f.GetHashCode() + " enabled=" + f.Enabled + " visible=" + f.Visible })) if (seen.Add(line)) File.AppendAllText(dump, line + "\n"); return true; });
                if (step >= script.Length) continue;
                var s = script[step].Split('|');
                // The step goes to every open form of the type, the last opened first; with a leading '*' it goes on
                // to every such form that opens, until none has been open for 5 s.
                var matched = forms.Where(f => Is(f.GetType(), s[0].TrimStart('*'))).Reverse().ToList();
                idle = matched.Count == 0 ? idle + 1 : 0;
                if (s[0][0] == '*' ? idle >= 16 : matched.Count(f => OnUi(f, () => Act(f, s[1], s.Length > 2 ? s[2] : ""))) > 0)
                    File.AppendAllText(dump, "done " + script[step++] + "\n");
                else if (s[0][0] == '*') matched.ForEach(f => OnUi(f, () => Act(f, s[1], s.Length > 2 ? s[2] : "")));
            }
        }

        static bool Is(Type t, string name) => t != null && (t.Name == name || Is(t.BaseType, name));

        static bool In(Control c, string text) => c != null && (c.Text == text || In(c.Parent, text));

        static bool OnUi(Form f, Func<bool> a)
        {
            try { return f.IsHandleCreated && !f.IsDisposed && (bool)f.Invoke(a); }
            catch (Exception) { return false; }
        }

        static IEnumerable<string> Texts(Form f, Control c)
        {
            var grid = c as DataGridView;
            if (grid != null)
                foreach (DataGridViewRow r in grid.Rows)
                    yield return f.GetType().Name + "\t" + string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(x => Convert.ToString(x.Value)));
            else if (!string.IsNullOrEmpty(c.Text)) yield return f.GetType().Name + "\t" + c.Name + "\t" + c.Text;
            foreach (Control child in c.Controls)
                foreach (var t in Texts(f, child)) yield return t;
        }

        static bool Act(Form f, string action, string arg)
        {
            if (action == "close") f.Close();
            if (action == "accept") f.AcceptButton.PerformClick();
            if (action == "close" || action == "accept" || arg == "") return true;
            var name = arg.Split('=')[0];
            var value = arg.Substring(name.Length).TrimStart('=');
            var found = f.Controls.Find(name.Split('@')[0], true);
            // "name@text": only those inside a control showing text (e.g. one tab's box).
            if (name.Contains("@")) found = found.Where(c => In(c.Parent, name.Split('@')[1])).ToArray();
            if (found.Length == 0 || !found[0].Enabled) return false;
            foreach (var c in found)
            {
                // Posted, so that a modal window the click opens does not hold the driver.
                if (action == "click") c.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty })));
                else if (action == "text") c.Text = value;
                else if (action == "index") ((ComboBox)c).SelectedIndex = int.Parse(value);
                if (action == "click") break;
            }
            return true;
        }
    }
}
