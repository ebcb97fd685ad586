using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.NotificationControl
{
    /// <summary>
    /// 置顶、不抢焦点的无边框浮动窗口
    /// </summary>
    public class FloatingWindow : Form
    {
        public enum AnimateMode
        {
            None,
            Blend,
            SlideBottomToTop,
            ExpandCollapse
        }

        public FloatingWindow()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
        }

        protected override bool ShowWithoutActivation { get { return true; } }
    }

    /// <summary>
    /// 屏幕浮动文字提示（OSD），到时自动关闭
    /// </summary>
    public class FloatingOSDWindow : FloatingWindow
    {
        private readonly Timer _closeTimer = new Timer();
        private readonly Timer _animateTimer = new Timer { Interval = 20 };
        private string _text = "";
        private Color _textColor;
        private Font _font;
        private double _targetOpacity = 1;

        public FloatingOSDWindow()
        {
            BackColor = Color.FromArgb(40, 40, 40);
            _closeTimer.Tick += (s, e) => { _closeTimer.Stop(); Close(); };
            _animateTimer.Tick += (s, e) =>
            {
                Opacity = Math.Min(_targetOpacity, Opacity + 0.08);
                if (Opacity >= _targetOpacity) _animateTimer.Stop();
            };
        }

        /// <summary>
        /// 在屏幕坐标 pt 显示文字，alpha 为不透明度（0-255），width 为最大宽度
        /// </summary>
        public void Show(Point pt, byte alpha, Color textColor, Font textFont, int showTimeMSec, AnimateMode mode, int width, string text)
        {
            _text = text ?? "";
            _textColor = textColor;
            _font = textFont;
            var size = TextRenderer.MeasureText(_text, _font, new Size(Math.Max(1, width - 20), 0), TextFormatFlags.WordBreak);
            Size = new Size(Math.Min(width, size.Width + 20), size.Height + 16);
            Location = pt;
            _targetOpacity = Math.Max(0.05, alpha / 255.0);
            Opacity = mode == AnimateMode.Blend ? 0.05 : _targetOpacity;
            Show();
            if (mode == AnimateMode.Blend) _animateTimer.Start();
            if (showTimeMSec > 0)
            {
                _closeTimer.Interval = showTimeMSec;
                _closeTimer.Start();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _text, _font ?? Font, new Rectangle(10, 8, Width - 20, Height - 16), _textColor, TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _closeTimer.Dispose();
                _animateTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
