/*
 * A home page row with a filling left panel and a right panel, kept apart by a fixed 10-pixel gap;
 * the right panel gets two fifths of the width left after the gap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.Cszs.Launcher.CommControl
{
    /// <summary>
    /// 首页的一行瓷砖：左侧 middlePanle 与右侧 rightPanle，中间留 10 像素间隔
    /// </summary>
    public class FirstCeramicControl : UserControl
    {
        public Panel middlePanle = new Panel { Name = "middlePanle", Dock = DockStyle.Fill, BackColor = Color.White };
        public Panel rightPanle = new Panel { Name = "rightPanle", Dock = DockStyle.Right, BackColor = Color.White };
        private Panel splitPanle = new Panel { Dock = DockStyle.Right, Width = 10, BackColor = Color.Transparent };

        public FirstCeramicControl()
        {
            // WinForms docks the last-added control first, so rightPanle takes the right edge,
            // splitPanle sits to its left and middlePanle fills the rest.
            Controls.Add(middlePanle);
            Controls.Add(splitPanle);
            Controls.Add(rightPanle);
            // Example: a width of 1010 gives (1010 - 10) * 2 / 5 = 400 for the right panel,
            // leaving 600 to the middle.
            SizeChanged += (s, e) => rightPanle.Width = (Width - splitPanle.Width) * 2 / 5;
        }
    }
}
