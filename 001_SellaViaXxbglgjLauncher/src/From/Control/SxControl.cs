using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.XxbglgjLauncher.From.Control
{
    /// <summary>
    /// Vertical ruled line of the info-table form.
    /// </summary>
    public class SxControl : UserControl
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(Pens.Black, 0, 0, 0, Height);
        }
    }
}
