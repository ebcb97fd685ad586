/*
 * A flat, borderless blue button with white text and a hand cursor. UseVisualStyleBackColor is
 * false so the system style does not replace BackColor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ButtonControl
{
    /// <summary>
    /// 纯色扁平按钮
    /// </summary>
    public class ColorBtn : Button
    {
        public ColorBtn()
        {
            BackColor = Color.FromArgb(50, 156, 255);
            ForeColor = Color.White;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            UseVisualStyleBackColor = false;
            Cursor = Cursors.Hand;
        }
    }
}
