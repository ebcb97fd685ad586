using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ProgressControl
{
    public enum ProgressType
    {
        Normal,
        Smooth,
        Exact
    }

    /// <summary>
    /// 由可替换的绘制器组成的进度条，支持滚动（marquee）动画
    /// </summary>
    public class ProgressBarEx : Control
    {
        private int _minimum;
        private int _maximum = 100;
        private int _value;
        private int _marqueePos;
        private readonly Timer _timer = new Timer();

        public event EventHandler ValueChanged;

        public ProgressBarEx()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            _timer.Interval = 10;
            _timer.Tick += (s, e) => { _marqueePos = (_marqueePos + Math.Max(1, MarqueeStep)) % (100 + MarqueePercentage); Invalidate(); };
        }

        public Painter BackgroundPainter { get; set; }

        public Painter BorderPainter { get; set; }

        public Painter ProgressPainter { get; set; }

        public ProgressType ProgressType { get; set; }

        public bool ShowPercentage { get; set; }

        public int MarqueePercentage { get; set; } = 25;

        public int MarqueeSpeed
        {
            get { return _timer.Interval; }
            set { if (value > 0) _timer.Interval = value; }
        }

        public int MarqueeStep { get; set; } = 1;

        public int ProgressPadding { get; set; }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; if (_maximum < value) _maximum = value; Value = _value; }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; if (_minimum > value) _minimum = value; Value = _value; }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                int v = Math.Max(_minimum, Math.Min(_maximum, value));
                if (v == _value) return;
                _value = v;
                Invalidate();
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
        }

        public void StartAnimation()
        {
            _marqueePos = 0;
            _timer.Start();
        }

        public void StopAnimation()
        {
            _timer.Stop();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var box = ClientRectangle;
            if (BackgroundPainter != null) BackgroundPainter.Paint(g, box);
            else g.Clear(BackColor);
            var inner = Rectangle.Inflate(box, -ProgressPadding, -ProgressPadding);
            Rectangle progress;
            if (_timer.Enabled)
            {
                int w = inner.Width * MarqueePercentage / 100;
                int x = inner.X + inner.Width * _marqueePos / 100 - w;
                progress = Rectangle.Intersect(inner, new Rectangle(x, inner.Y, w, inner.Height));
            }
            else
            {
                int range = Math.Max(1, _maximum - _minimum);
                progress = new Rectangle(inner.X, inner.Y, (int)((long)inner.Width * (_value - _minimum) / range), inner.Height);
            }
            if (progress.Width > 0 && progress.Height > 0)
            {
                if (ProgressPainter != null) ProgressPainter.Paint(g, progress);
                else using (var b = new SolidBrush(ForeColor)) g.FillRectangle(b, progress);
            }
            if (BorderPainter != null) BorderPainter.Paint(g, box);
            if (ShowPercentage && !_timer.Enabled)
            {
                int percent = (int)((long)(_value - _minimum) * 100 / Math.Max(1, _maximum - _minimum));
                TextRenderer.DrawText(g, percent + "%", Font, box, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
