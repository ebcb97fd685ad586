using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.LinePanleControl
{
    /// <summary>
    /// 凹陷分隔线（横向或竖向）
    /// </summary>
    public class BevelLine : Control
    {
        private Orientation _orientation = Orientation.Horizontal;
        private int _angle;

        public BevelLine()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            Size = new Size(100, 2);
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; Invalidate(); }
        }

        /// <summary>
        /// 光照角度：0 上暗下亮，90 及以上反之
        /// </summary>
        public int Angle
        {
            get { return _angle; }
            set { _angle = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color dark = SystemColors.ControlDark, light = SystemColors.ControlLightLight;
            if (_angle >= 90 && _angle < 270)
            {
                var t = dark; dark = light; light = t;
            }
            using (var pd = new Pen(dark))
            using (var pl = new Pen(light))
            {
                if (_orientation == Orientation.Horizontal)
                {
                    e.Graphics.DrawLine(pd, 0, 0, Width, 0);
                    e.Graphics.DrawLine(pl, 0, 1, Width, 1);
                }
                else
                {
                    e.Graphics.DrawLine(pd, 0, 0, 0, Height);
                    e.Graphics.DrawLine(pl, 1, 0, 1, Height);
                }
            }
        }
    }
}
