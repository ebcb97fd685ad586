/*
 * Shows an FPMode through a PrintControl inside the skinned form's panel. Both constructors build
 * the designer layout, then turn on vertical scrolling and hide horizontal scrolling on
 * PuginPanle. The one-argument path stores the model in Fp and gives it to the control. The
 * two-argument path passes it to ListLode.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace SellaVia.XxbglgjLauncher
{
    public partial class InfoManageFrom : SellaVia.GDISkin.Forms.GdiForm.BaseForm
    {

        [DllImport("user32.dll", EntryPoint = "ShowScrollBar", CharSet = CharSet.Auto)]
        public static extern int ShowScrollBar(IntPtr hWnd, int bar, int show);

        public FPMode Fp;

        public InfoManageFrom(FPMode fp)
        {
            InitializeComponent();

            this.PuginPanle.AutoScroll = true;
            this.PuginPanle.VerticalScroll.Visible = true;
            this.PuginPanle.HorizontalScroll.Visible = false;

            this.Fp = fp;

            this.printControl1.fp = this.Fp;
        }

        public InfoManageFrom(FPMode fp, bool isList)
        {
            InitializeComponent();

            this.PuginPanle.AutoScroll = true;
            this.PuginPanle.VerticalScroll.Visible = true;
            this.PuginPanle.HorizontalScroll.Visible = false;

            // Fp is left unassigned here, so code that reads Fp afterwards gets null.
            this.printControl1.ListLode(fp);
        }

        private void PuginPanle_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
