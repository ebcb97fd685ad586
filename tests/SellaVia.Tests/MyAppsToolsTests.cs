/*
 * Runs the "我的应用" tool scenarios inside the running main window. Each xUnit fact passes the
 * qualified name of one static scenario method to MainWindow.Run. Each scenario first lays out
 * files on disk. Inside Background it then sets the shared Answer callback, opens a tool through
 * Open<T>, and drives its buttons with Later or Click. Outcomes are checked by polling Wait until
 * a notice is Seen, a file appears or the dialog is disposed. Answer is set before Open in every
 * scenario, and each Answer accepts the tool's own dialog type as well as the file or confirmation
 * dialogs that scenario expects.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Launcher.MyShortcut;
using SellaVia.Cszs.Launcher.MyShortcut.ChildControl;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Common.Util.Helpers;
using SellaVia.Cszs.Business.InvoiceManagement;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using Xunit;
using static SellaVia.Tests.MainWindow;

namespace SellaVia.Tests
{
    /// <summary>Issue 15: the built-in tools of the "我的应用" tab (L8–L11), each started from its shortcut in the running window.</summary>
    public class MyAppsToolsTests
    {
        /// <summary>
        /// Nsrsbh names the taxpayer data folder and the backup file in L8 and L9. Both values also
        /// build the login record in L11.
        /// </summary>
        const string Nsrsbh = "91110000000000000X", Skpbh = "661500000001";

        /// <summary>
        /// The string is the namespace-qualified name of a scenario method below, so renaming the
        /// class or namespace means changing this prefix too.
        /// </summary>
        static void Run(string name) => MainWindow.Run("SellaVia.Tests.MyAppsToolsTests." + name);

        /// <summary>
        /// Each fact only hands its scenario to Run; nameof keeps the string tied to the method's
        /// name.
        /// </summary>
        [Fact] public void L8_AutoAndManualBackupThenRestore() => Run(nameof(L8));
        [Fact] public void L9_OldInstallMovedIntoTheAssistant() => Run(nameof(L9));
        [Fact] public void L10_InvoicingProgramReinstalledFromItsPackage() => Run(nameof(L10));
        [Fact] public void L11_CertificationSiteAndSavedDeclarationProgram() => Run(nameof(L11));

        // ---- scenario side ----


        /// <summary>Clicks a built-in shortcut of the "我的应用" tab and returns the tool's dialog once it is open.</summary>
        static T Open<T>(string guid) where T : Form
        {
            // Switches the window to the 我的应用 tab so that Shown<MyShortcutContentControl> can find
            // that tab's content.
            Ui(() => StartFormPluginHost.GetSingleton().NavigationToModule("我的应用", null));
            // Matches the control by its type name OfficeButton and by the AppGuid of the
            // MyShortcutMode in its Tag. First throws when no button matches, which fails the
            // scenario.
            var btn = Ui(() => All(Shown<MyShortcutContentControl>(F)).First(c => c.GetType().Name == "OfficeButton" && (c.Tag as MyShortcutMode)?.AppGuid == guid));
            // Posted with BeginInvoke so this thread does not wait on the click handler, which
            // opens the tool's dialog.
            F.BeginInvoke(new Action(() => Click(btn)));
            // Single then throws if more than one form of type T is open.
            Wait(() => Application.OpenForms.OfType<T>().Any(), typeof(T).Name + " not opened");
            return Application.OpenForms.OfType<T>().Single();
        }


        /// <summary>
        /// Seeds one data file, runs the automatic backup, makes a manual backup into its own
        /// folder, deletes the data and restores it from the backup dialog.
        /// </summary>
        public static void L8(string[] args)
        {
            // The file's content "invoices" is what the restore is checked against at the end.
            var data = Path.Combine(CszsParamConfig.KpAppDir, Nsrsbh);
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "fp.dat"), "invoices");
            // The manual backup goes here; the folder dialog below is answered with this path.
            var manual = Path.Combine(Application.StartupPath, "manual");
            Directory.CreateDirectory(manual);
            Background(args, () =>
            {
                // The automatic backup service, run at once instead of ten minutes after the start.
                var auto = PluginLoader.SubClientPlugins.Single(p => p.GetType().Name == "KpAutoBuckUpServer");
                // The plugin is found by its type name and BuckUpKpDb is called by reflection. It
                // must leave exactly one folder under KpBuckUp, since the next line uses Single.
                auto.GetType().GetMethod("BuckUpKpDb").Invoke(auto, null);
                var autoDir = Directory.GetDirectories(StartFormPluginHost.GetSingleton().SystemConfig.SystemRootFolder + "/KpBuckUp").Single();
                // The backup is named after the taxpayer number with the .kp7z extension. The
                // folder path serves as the failure message.
                Assert.True(File.Exists(Path.Combine(autoDir, Nsrsbh + ".kp7z")), autoDir);
                // Looks for a SystemPopoForm holding a control whose text starts with the
                // automatic-backup success notice.
                Wait(() => Ui(() => Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "SystemPopoForm" && All(x).Any(c => c.Text.StartsWith("开票软件自动备份成功")))), "no notice of the automatic backup");
                Answer = d =>
                {
                    if (d is BackupRestoreForm) return true;
                    // The FolderBrowserDialog is read from the DialogForm's "owner" field, given
                    // the manual folder and closed with OK. Dialogs titled "确认" are answered Yes,
                    // and any other dialog is declined.
                    if (d.GetType().Name == "DialogForm") { ((FolderBrowserDialog)Get(d, "owner")).SelectedPath = manual; d.DialogResult = DialogResult.OK; return true; }
                    if (d.Text == "确认") { d.DialogResult = DialogResult.Yes; return true; }
                    return false;
                };
                var form = Open<BackupRestoreForm>("a878a21d-6aea-4640-94d4-7198ba5f29e8");
                // The grid must hold exactly one row at this point, after the single automatic
                // backup.
                Assert.Equal(1, Ui(() => ((DataGridView)Get(form, "dataGridView")).RowCount));
                Later(() => Click(form.buckUpBtn));
                // The success text for a manual backup ends with the chosen folder, so the wait
                // also checks the destination.
                Wait(() => Seen("备份成功！" + manual), "manual backup");
                // The manual backup must create exactly one subfolder of manual, holding the same
                // .kp7z name.
                Assert.True(File.Exists(Path.Combine(Directory.GetDirectories(manual).Single(), Nsrsbh + ".kp7z")));
                // With the data folder gone, fp.dat can only exist again if the restore wrote it.
                Directory.Delete(data, true);
                Later(() => Click(form.RestoreBtn));
                Wait(() => Seen("还原成功"), "restore");
                Assert.Equal("invoices", File.ReadAllText(Path.Combine(data, "fp.dat")));
                // Clicking button2 must dispose the form, as the following wait requires.
                Later(() => Click(form.button2));
                Wait(() => form.IsDisposed, "backup dialog not closed");
            });
        }

        /// <summary>
        /// Builds an old installation folder oldkp and checks that MoveKpDataForm carries it into
        /// KpAppDir. The folder holds a taxpayer folder with fp.dat, a log folder and an empty
        /// kp.exe.
        /// </summary>
        public static void L9(string[] args)
        {
            // GetDirectoryName gives the parent of the program folder, so /x/prog leads to
            // /x/oldkp.
            var old = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "oldkp");
            Directory.CreateDirectory(Path.Combine(old, Nsrsbh));
            // The log folder is the part expected not to be carried over, as asserted below.
            Directory.CreateDirectory(Path.Combine(old, "log"));
            File.WriteAllText(Path.Combine(old, "kp.exe"), "");
            File.WriteAllText(Path.Combine(old, Nsrsbh, "fp.dat"), "invoices");
            Background(args, () =>
            {
                Answer = d =>
                {
                    if (d is MoveKpDataForm) return true;
                    // Only the move form and the file dialog's DialogForm are handled; all other
                    // dialogs are declined.
                    if (d.GetType().Name != "DialogForm") return false;
                    // The file dialog of "选择路径": the old program is typed in and opened.
                    var dlg = Get(d, "owner");
                    // Reads non-public fields of FileDialog by name. If a name is absent, GetField
                    // returns null and GetValue throws.
                    Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                    // Once the dialog has shown its start folder and file name.
                    System.Threading.Tasks.Task.Delay(1000).ContinueWith(t => d.BeginInvoke(new Action(() =>
                    {
                        ((ComboBox)field("fileNameComboBox")).Text = Path.Combine(old, "kp.exe");
                        ((Button)field("openSaveButton")).PerformClick();
                    })));
                    return true;
                };
                var form = Open<MoveKpDataForm>("fa7da51d-c58e-438b-ae5d-4ca9a9996a28");
                Later(() => Click(form.selectBtn));
                // pathLab showing the full kp.exe path shows that the file dialog's choice reached
                // the form.
                Wait(() => Ui(() => ((Label)Get(form, "pathLab")).Text) == Path.Combine(old, "kp.exe"), "old program not chosen");
                Later(() => Click(form.sureBtn));
                Wait(() => form.IsDisposed, "move dialog not closed");
                // DialogResult.OK separates a confirmed move from a cancel.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(Seen("执行迁移成功"));
                var kp = CszsParamConfig.KpAppDir;
                // After the move, the taxpayer data is under KpAppDir and the log folder is not.
                // system.ini's importfp/filedir_imp points at InportDir\filedir_imp, and
                // GetAppFilePath resolves to KpAppDir.
                Assert.Equal("invoices", File.ReadAllText(Path.Combine(kp, Nsrsbh, "fp.dat")));
                Assert.False(Directory.Exists(Path.Combine(kp, "log")));
                Assert.Equal(IskpParamConfig.InportDir + "\\filedir_imp", IniFileHelper.ReadString("importfp", "filedir_imp", "", Path.Combine(kp, "system.ini")));
                Assert.Equal(kp, KpAppBussiness.GetAppFilePath());
            });
        }

        /// <summary>
        /// Reinstalls the invoicing program from its package in speed mode and checks the installed
        /// folder and its system.ini.
        /// </summary>
        public static void L10(string[] args) => Background(args, () =>
        {
            Answer = d => d is KpSetUpForm;
            var form = Open<KpSetUpForm>("ae5820c2-c972-4eee-9a1a-cbd0a7cb3e69");
            // Selects the speed mode before confirming; no other install mode is exercised.
            Ui(() => ((RadioButton)Get(form, "speedModeRb")).Checked = true);
            Later(() => Click(form.sureBtn));
            // The installation is given a 60-second limit.
            Wait(() => form.IsDisposed, "setup dialog not closed", 60000);
            Assert.True(Seen("初始化安装成功"));
            var kp = CszsParamConfig.KpAppDir;
            // The ten-file minimum counts all files in KpAppDir, the two named executables
            // included.
            Assert.True(File.Exists(Path.Combine(kp, "kp.exe")) && File.Exists(Path.Combine(kp, "LauncherKpCszs.exe")) && Directory.GetFiles(kp).Length >= 10);
            Assert.Equal(IskpParamConfig.InportDir + "\\filedir_imp", IniFileHelper.ReadString("importfp", "filedir_imp", "", Path.Combine(kp, "system.ini")));
        });

        /// <summary>
        /// Checks that the certification dialog shows the disk's stored region and keeps its site
        /// URL. Then checks that the declaration dialog lists a program saved on its shortcut and
        /// starts it.
        /// </summary>
        public static void L11(string[] args) => Background(args, () =>
        {
            // What a disk user's earlier session leaves: the disk's region in its database, a declaration program on its shortcut.
            var user = new UserLoginMode { Nsrsbh = Nsrsbh, Skpbh = Skpbh, RegSkpxx = new T_RegSkpxx { Id = Skpbh, skpbh = Skpbh, nsrsbh = Nsrsbh, swjgdm = "11101050000" } };
            // Stores user.RegSkpxx in the disk's SQLite database under the user's personal folder.
            // The region combo below is expected to show 北京 for this record.
            new SyncSkpFpBussiness { conStr = UserLoginBusiness.GetSqliteConnectStr(user.GetPersionDir(), Skpbh) }.SysncSkpxxData(out _, user.RegSkpxx);
            var program = Path.Combine(Application.StartupPath, "declare.sh");
            // The script writes a file named after itself plus .txt. That file appearing is how
            // the test sees the program was launched; chmod makes it runnable.
            File.WriteAllText(program, "#!/bin/sh\necho started > \"$0.txt\"\n");
            Process.Start("chmod", "+x " + program).WaitForExit();
            var saved = new ShortcutWarper();
            // Uses the same AppGuid as the declaration tool opened below, so its saved ShortcutUrl
            // is the one entry its list should show.
            saved.MyShortcuts.Add(new MyShortcutMode { AppGuid = "cbe3beed-ddd6-43a3-9193-7c2a905e6761", AppRunConfig = { ShortcutUrl = program } });
            saved.SaveFile(user.GetMyShortcutSavePath());
            Answer = d => d is RenZhenSelectForm || d is ShenBaoSelectForm;
            var rz = Open<RenZhenSelectForm>("51ed622f-42f8-41b4-9b6a-95deee5e16a6");
            Assert.Equal("北京", Ui(() => ((ComboBox)Get(rz, "AddressComb")).Text));
            // Opening the site is left to the system's URL handler, which this machine may lack.
            Ui(() => { try { Click((Control)Get(rz, "pushBtn")); } catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { rz.Close(); } });
            // The URL is checked whether or not the site actually opened.
            Assert.Equal("http://127.0.0.1:8280/rzpt", rz.SelectKpNetSetMode.RzptUrl);
            Wait(() => rz.IsDisposed, "certification dialog not closed");
            var sb = Open<ShenBaoSelectForm>("cbe3beed-ddd6-43a3-9193-7c2a905e6761");
            var list = (ListBox)Get(sb, "listBox");
            // The list must hold exactly one item, the saved program path.
            Assert.Equal(new object[] { program }, Ui(() => list.Items.Cast<object>().ToArray()));
            Ui(() => { list.SelectedIndex = 0; Click((Control)Get(sb, "pushBtn")); });
            // The script's output file proves the launch; after that the dialog must close without
            // further clicks.
            Wait(() => File.Exists(program + ".txt"), "declaration program not started");
            Wait(() => sb.IsDisposed, "declaration dialog not closed");
        });
    }
}
