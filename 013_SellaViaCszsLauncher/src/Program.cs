/*
 * Entry point: sets WinForms visual styles, then hands startup to LauncherWinAppWraper with a
 * main-form factory, the startup check list, the matching repair actions and this assembly's
 * version.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using SellaVia.CommonApp.LauncherApp;
using SellaVia.Cszs.Business.RunCheckUpdate;
using SellaVia.Cszs.Launcher.LauncherForm;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

namespace SellaVia.Cszs.Launcher
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Checks and repairs are paired by index: a check returning text runs its repair, then the program restarts.
            var checks = new List<Func<string>> { SystemCheckHelper.CheckIsOk, AppSetUpHelper.CheckIsHaveUpdate, SystemUpdate.CheckIsHaveUpdate,
                DbUpdateHelper.GetSingleton().CheckIsHaveUpdate, MyShortcutUpdateHelper.CheckIsHaveUpdate };
            // The first action is a no-op, so the system check at index 0 has no repair of its
            // own.
            var actions = new List<Action> { () => { }, AppSetUpHelper.StartUpdateDb, SystemUpdate.StartUpdateDb,
                DbUpdateHelper.GetSingleton().StartUpdateDb, MyShortcutUpdateHelper.StartUpdateDb };
            LauncherWinAppWraper.RunApp(args, (cmd, vs) => new CszsLauncherForm(cmd, vs), checks, actions,
                typeof(Program).Assembly.GetName().Version.ToString());
        }
    }
}
