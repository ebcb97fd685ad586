/*
 * Starts the tray program through TrayWinAppWraper.RunApp. The factory builds a
 * DownloaderStateContext, attaches it to a new TrayForm and only then calls Initialize.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SellaVia.CommonApp.TrayApp;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

namespace SellaViaCszsTray
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            TrayWinAppWraper.RunApp(args, (cmd, vs) =>
            {
                // The context first: its settings decide whether the window starts hidden.
                var stateContext = new DownloaderStateContext(vs);
                var form = new TrayForm(cmd, vs);
                form.StateContext = stateContext;
                form.Initialize();
                return form;
            }, Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }
    }
}
