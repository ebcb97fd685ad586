using System;
using System.Reflection;
using System.Windows.Forms;
using SellaVia.CommonApp.UpdateApp;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

namespace SellaViaCszsUpdate
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            UpdateWinAppWraper.RunApp(args, (cmd, vs) =>
            {
                var stateContext = new UpdaterStateContext(vs);
                var form = new BaseUpdateForm(cmd, vs);
                // StateContext is assigned before Initialize, and the form is returned only after
                // both steps.
                form.StateContext = stateContext;
                form.Initialize();
                return form;
            }, Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }
    }
}
