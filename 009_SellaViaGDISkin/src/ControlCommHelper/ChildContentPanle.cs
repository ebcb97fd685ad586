/*
 * A base panel with a 34-pixel title bar (icon, bold title and a coloured underline) above a white
 * content area that fills the rest. InitiControl sets one colour for both the title text and the
 * underline, then repaints the bar.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.ControlCommHelper
{
    /// <summary>
    /// 带标题栏（图标、标题、底线颜色）的内容面板基类
    /// </summary>
    public class ChildContentPanle : UserControl
    {
        public Panel ContentPanle;
        private readonly Panel _titlePanle;
        private readonly PictureBox _iconBox;
        private readonly Label _titleLab;
        /// <summary>
        /// Default underline colour, used until InitiControl is called.
        /// </summary>
        private Color _lineColor = Color.FromArgb(50, 156, 255);

        public ChildContentPanle()
        {
            _titlePanle = new Panel { Dock = DockStyle.Top, Height = 34, BackColor = Color.White };
            _iconBox = new PictureBox { Location = new Point(8, 7), Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.Zoom };
            _titleLab = new Label { Location = new Point(32, 9), AutoSize = true, Font = new Font("微软雅黑", 10.5F, FontStyle.Bold) };
            _titlePanle.Controls.Add(_iconBox);
            _titlePanle.Controls.Add(_titleLab);
            _titlePanle.Paint += (s, e) =>
            {
                // The handler reads _lineColor on every paint, which is why InitiControl only has
                // to invalidate. The 2-pixel line lies along the bar's bottom edge.
                using (var p = new Pen(_lineColor, 2)) e.Graphics.DrawLine(p, 0, _titlePanle.Height - 1, _titlePanle.Width, _titlePanle.Height - 1);
            };
            ContentPanle = new Panel { Name = "ContentPanle", Dock = DockStyle.Fill, BackColor = Color.White };
            // The fill panel is added before the title bar. WinForms docks the last-added control
            // first, so the bar claims the top strip and the content panel takes what is left.
            Controls.Add(ContentPanle);
            Controls.Add(_titlePanle);
        }

        /// <summary>
        /// 设置标题颜色、标题文字与图标
        /// </summary>
        public void InitiControl(Color color, string title, Image icon)
        {
            _lineColor = color;
            _titleLab.ForeColor = color;
            _titleLab.Text = title;
            _iconBox.Image = icon;
            _titlePanle.Invalidate();
        }
    }
}
