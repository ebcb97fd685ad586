/*
 * Starts the WinForms app on an STA thread: turns on visual styles, sets the text rendering
 * default, then runs HomePagFrom until it closes.
 */
using System;
using System.Windows.Forms;

namespace SellaVia.XxbglgjLauncher
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new From.HomePagFrom());
        }
    }
}
