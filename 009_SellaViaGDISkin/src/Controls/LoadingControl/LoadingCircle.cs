using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.LoadingControl
{
    /// <summary>
    /// 旋转的等待圆圈
    /// </summary>
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            MacOSX,
            Firefox,
            IE7,
            Win8Metro,
            Custom
        }

        private readonly Timer _timer = new Timer();
        private int _progress;
        private int _numberSpoke = 12;
        private StylePresets _stylePreset = StylePresets.Custom;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Color = Color.DarkGray;
            OuterCircleRadius = 10;
            InnerCircleRadius = 8;
            SpokeThickness = 4;
            _timer.Interval = 100;
            _timer.Tick += (s, e) => { _progress = (_progress + 1) % Math.Max(1, _numberSpoke); Invalidate(); };
        }

        public Color Color { get; set; }

        public int OuterCircleRadius { get; set; }

        public int InnerCircleRadius { get; set; }

        public int SpokeThickness { get; set; }

        public int NumberSpoke
        {
            get { return _numberSpoke; }
            set { _numberSpoke = Math.Max(1, value); Invalidate(); }
        }

        public int RotationSpeed
        {
            get { return _timer.Interval; }
            set { if (value > 0) _timer.Interval = value; }
        }

        public bool Active
        {
            get { return _timer.Enabled; }
            set { _timer.Enabled = value; Invalidate(); }
        }

        public StylePresets StylePreset
        {
            get { return _stylePreset; }
            set
            {
                _stylePreset = value;
                switch (value)
                {
                    case StylePresets.MacOSX: SetSpokes(12, 2, 11, 5); break;
                    case StylePresets.Firefox: SetSpokes(9, 4, 7, 6); break;
                    case StylePresets.IE7: SetSpokes(24, 4, 9, 7); break;
                    case StylePresets.Win8Metro: SetSpokes(10, 4, 16, 12); break;
                }
            }
        }

        private void SetSpokes(int number, int thickness, int outer, int inner)
        {
            NumberSpoke = number;
            SpokeThickness = thickness;
            OuterCircleRadius = outer;
            InnerCircleRadius = inner;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Active) return;
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < _numberSpoke; i++)
            {
                double angle = 2 * Math.PI * ((i + _progress) % _numberSpoke) / _numberSpoke;
                int alpha = 255 * (i + 1) / _numberSpoke;
                var inner = new PointF(center.X + InnerCircleRadius * (float)Math.Cos(angle), center.Y + InnerCircleRadius * (float)Math.Sin(angle));
                var outer = new PointF(center.X + OuterCircleRadius * (float)Math.Cos(angle), center.Y + OuterCircleRadius * (float)Math.Sin(angle));
                using (var pen = new Pen(Color.FromArgb(alpha, Color), SpokeThickness) { StartCap = LineCap.Round, EndCap = LineCap.Round })
                {
                    g.DrawLine(pen, inner, outer);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
