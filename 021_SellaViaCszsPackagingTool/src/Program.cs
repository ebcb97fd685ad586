/*
 * Starts the packaging tool: it enables visual styles and calls
 * ApplicationHelper.RegisterUnhandledException before Application.Run shows MainForm and runs the
 * message loop until that form closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SellaVia.BugReport;
using SellaVia.CommonApp.ParkageApp;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

namespace SellaViaCszsPackagingTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ApplicationHelper.RegisterUnhandledException();
            Application.Run(new MainForm());
        }
    }
}
