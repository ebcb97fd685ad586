using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.XxbglgjLauncher.From.Control
{
    /// <summary>
    /// Horizontal ruled line of the info-table form.
    /// </summary>
    public class HxControl : UserControl
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(Pens.Black, 0, 0, Width, 0);
        }
    }
}
