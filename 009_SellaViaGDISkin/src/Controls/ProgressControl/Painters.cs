using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SellaVia.GDISkin.Controls.ProgressControl
{
    public enum GlossStyle
    {
        Top,
        Bottom,
        Both,
        TopHalf,
        Band
    }

    /// <summary>
    /// 进度条各部分（背景、进度、边框、高光）绘制器的基类
    /// </summary>
    public abstract class Painter : Component
    {
        public abstract void Paint(Graphics g, Rectangle box);

        protected static void PaintNext(Painter next, Graphics g, Rectangle box)
        {
            if (next != null && box.Width > 0 && box.Height > 0) next.Paint(g, box);
        }
    }

    public class PlainBackgroundPainter : Painter
    {
        public Color Color { get; set; } = Color.White;

        public Painter GlossPainter { get; set; }

        public override void Paint(Graphics g, Rectangle box)
        {
            using (var b = new SolidBrush(Color)) g.FillRectangle(b, box);
            PaintNext(GlossPainter, g, box);
        }
    }

    public class GradientBackgroundPainter : Painter
    {
        public Color TopColor { get; set; } = Color.White;

        public Color BottomColor { get; set; } = Color.LightGray;

        public Painter GlossPainter { get; set; }

        public override void Paint(Graphics g, Rectangle box)
        {
            if (box.Width <= 0 || box.Height <= 0) return;
            using (var b = new LinearGradientBrush(box, TopColor, BottomColor, LinearGradientMode.Vertical)) g.FillRectangle(b, box);
            PaintNext(GlossPainter, g, box);
        }
    }

    /// <summary>
    /// 高光绘制器：在 Style 指定的区域画由 AlphaHigh 到 AlphaLow 的渐变
    /// </summary>
    public abstract class GlossPainterBase : Painter
    {
        public int AlphaHigh { get; set; } = 240;

        public int AlphaLow { get; set; }

        public Color Color { get; set; } = Color.White;

        public GlossStyle Style { get; set; } = GlossStyle.Top;

        public Painter Successor { get; set; }

        protected void PaintGloss(Graphics g, Rectangle box, float angle, int percentageCovered)
        {
            int h = Math.Max(1, box.Height * percentageCovered / 100);
            Rectangle[] areas;
            switch (Style)
            {
                case GlossStyle.Bottom: areas = new[] { new Rectangle(box.X, box.Bottom - h, box.Width, h) }; break;
                case GlossStyle.Both: areas = new[] { new Rectangle(box.X, box.Y, box.Width, h / 2 + 1), new Rectangle(box.X, box.Bottom - h / 2 - 1, box.Width, h / 2 + 1) }; break;
                case GlossStyle.TopHalf: areas = new[] { new Rectangle(box.X, box.Y, box.Width, Math.Max(1, box.Height / 2)) }; break;
                case GlossStyle.Band: areas = new[] { new Rectangle(box.X, box.Y + (box.Height - h) / 2, box.Width, h) }; break;
                default: areas = new[] { new Rectangle(box.X, box.Y, box.Width, h) }; break;
            }
            Color high = Color.FromArgb(Math.Max(0, Math.Min(255, AlphaHigh)), Color);
            Color low = Color.FromArgb(Math.Max(0, Math.Min(255, AlphaLow)), Color);
            foreach (var area in areas)
            {
                if (area.Width <= 0 || area.Height <= 0) continue;
                bool bottom = area.Y + area.Height >= box.Bottom && area.Y > box.Y;
                using (var b = new LinearGradientBrush(area, bottom ? low : high, bottom ? high : low, angle)) g.FillRectangle(b, area);
            }
            PaintNext(Successor, g, box);
        }
    }

    public class GradientGlossPainter : GlossPainterBase
    {
        public float Angle { get; set; } = 90F;

        public int PercentageCovered { get; set; } = 50;

        public override void Paint(Graphics g, Rectangle box)
        {
            PaintGloss(g, box, Angle, PercentageCovered);
        }
    }

    public class RoundGlossPainter : GlossPainterBase
    {
        public int TaperHeight { get; set; } = 4;

        public override void Paint(Graphics g, Rectangle box)
        {
            int percent = box.Height > 0 ? Math.Min(100, TaperHeight * 200 / box.Height) : 50;
            PaintGloss(g, box, 90F, percent);
        }
    }

    public class PlainBorderPainter : Painter
    {
        public enum PlainBorderStyle
        {
            Flat,
            Rounded,
            Sunken
        }

        public Color Color { get; set; } = Color.Black;

        public bool RoundedCorners { get; set; }

        public PlainBorderStyle Style { get; set; } = PlainBorderStyle.Flat;

        public override void Paint(Graphics g, Rectangle box)
        {
            var r = new Rectangle(box.X, box.Y, box.Width - 1, box.Height - 1);
            if (r.Width <= 0 || r.Height <= 0) return;
            if (Style == PlainBorderStyle.Sunken)
            {
                g.DrawLine(Pens.Gray, r.Left, r.Top, r.Right, r.Top);
                g.DrawLine(Pens.Gray, r.Left, r.Top, r.Left, r.Bottom);
                g.DrawLine(Pens.White, r.Right, r.Top, r.Right, r.Bottom);
                g.DrawLine(Pens.White, r.Left, r.Bottom, r.Right, r.Bottom);
                return;
            }
            using (var p = new Pen(Color))
            {
                if (RoundedCorners || Style == PlainBorderStyle.Rounded)
                {
                    g.DrawLines(p, new[] { new Point(r.Left + 1, r.Top), new Point(r.Right - 1, r.Top), new Point(r.Right, r.Top + 1), new Point(r.Right, r.Bottom - 1), new Point(r.Right - 1, r.Bottom), new Point(r.Left + 1, r.Bottom), new Point(r.Left, r.Bottom - 1), new Point(r.Left, r.Top + 1), new Point(r.Left + 1, r.Top) });
                }
                else
                {
                    g.DrawRectangle(p, r);
                }
            }
        }
    }

    public class PlainProgressPainter : Painter
    {
        public Color Color { get; set; } = Color.FromArgb(50, 156, 255);

        /// <summary>
        /// 进度前沿的竖线颜色
        /// </summary>
        public Color LeadingEdge { get; set; } = Color.Transparent;

        public Painter GlossPainter { get; set; }

        public Painter ProgressBorderPainter { get; set; }

        public override void Paint(Graphics g, Rectangle box)
        {
            using (var b = new SolidBrush(Color)) g.FillRectangle(b, box);
            if (LeadingEdge.A > 0 && box.Width > 0)
            {
                using (var p = new Pen(LeadingEdge)) g.DrawLine(p, box.Right - 1, box.Top, box.Right - 1, box.Bottom - 1);
            }
            PaintNext(GlossPainter, g, box);
            PaintNext(ProgressBorderPainter, g, box);
        }
    }

    public class StripedProgressPainter : Painter
    {
        public Color BaseColor { get; set; } = Color.FromArgb(50, 156, 255);

        public Color StripeColor { get; set; } = Color.White;

        public int StripeSpacing { get; set; }

        public bool Animating { get; set; }

        public int AnimationSpeed { get; set; } = 10;

        public Painter GlossPainter { get; set; }

        public Painter ProgressBorderPainter { get; set; }

        public override void Paint(Graphics g, Rectangle box)
        {
            using (var b = new SolidBrush(BaseColor)) g.FillRectangle(b, box);
            int step = Math.Max(4, StripeSpacing + box.Height);
            var clip = g.Clip;
            g.SetClip(box, CombineMode.Intersect);
            using (var p = new Pen(StripeColor, Math.Max(2, box.Height / 3)))
            {
                for (int x = box.Left - box.Height; x < box.Right; x += step) g.DrawLine(p, x, box.Bottom, x + box.Height, box.Top);
            }
            g.Clip = clip;
            PaintNext(GlossPainter, g, box);
            PaintNext(ProgressBorderPainter, g, box);
        }
    }
}
