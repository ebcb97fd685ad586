/*
 * An owner-drawn tile button. Each paint clears to the parent's background and fills a vertical
 * gradient: the pressed colours while the mouse is down, otherwise the InterpolationColors spread
 * evenly. It draws a border while hovered or focused, then the image centred near the top and the
 * text, shortened with an ellipsis, in a strip along the bottom. The mouse handlers only change
 * the hover and pressed flags and invalidate.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ButtonControl
{
    /// <summary>
    /// 渐变底色的图标按钮：图片在上，文字在下
    /// </summary>
    public class OfficeButton : Button
    {
        private Color[] _interpolationColors = { Color.White, Color.FromArgb(230, 240, 250) };
        private bool _hover;
        private bool _pressed;

        public Color[] InterpolationColors
        {
            get { return _interpolationColors; }
            set { _interpolationColors = value; Invalidate(); }
        }

        public Color PressedBeginColor { get; set; } = Color.FromArgb(115, 192, 71);

        public Color PressedEndColor { get; set; } = Color.FromArgb(115, 192, 71);

        public Color SelectedBorderColor { get; set; } = Color.FromArgb(115, 192, 71);

        public OfficeButton()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Size = new Size(80, 85);
        }

        protected override void OnMouseEnter(EventArgs e) { _hover = true; Invalidate(); base.OnMouseEnter(e); }

        /// <summary>
        /// Leaving clears the pressed flag so that the pressed gradient does not stay after
        /// dragging away.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) { _hover = false; _pressed = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnMouseDown(MouseEventArgs e) { _pressed = true; Invalidate(); base.OnMouseDown(e); }

        protected override void OnMouseUp(MouseEventArgs e) { _pressed = false; Invalidate(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var rect = ClientRectangle;
            if (rect.Width <= 0 || rect.Height <= 0) return;
            // Clearing to the parent's colour makes any area that is not filled blend with the
            // container. With fewer than two interpolation colours, that is the whole tile unless
            // it is pressed.
            g.Clear(Parent != null ? Parent.BackColor : BackColor);
            if (_pressed)
            {
                using (var b = new LinearGradientBrush(rect, PressedBeginColor, PressedEndColor, LinearGradientMode.Vertical)) g.FillRectangle(b, rect);
            }
            else if (_interpolationColors != null && _interpolationColors.Length > 1)
            {
                using (var b = new LinearGradientBrush(rect, _interpolationColors[0], _interpolationColors[_interpolationColors.Length - 1], LinearGradientMode.Vertical))
                {
                    var blend = new ColorBlend(_interpolationColors.Length) { Colors = _interpolationColors, Positions = new float[_interpolationColors.Length] };
                    // Positions run evenly from 0 to 1: three colours give 0, 0.5 and 1. GDI+
                    // requires a blend to start at 0 and end at 1, and this formula always does
                    // so.
                    for (int i = 0; i < _interpolationColors.Length; i++) blend.Positions[i] = (float)i / (_interpolationColors.Length - 1);
                    b.InterpolationColors = blend;
                    g.FillRectangle(b, rect);
                }
            }
            if (_hover || Focused)
            {
                // The border is drawn at width minus 1 and height minus 1 because DrawRectangle
                // covers one pixel more than its size, and this keeps the right and bottom edges
                // visible.
                using (var p = new Pen(SelectedBorderColor)) g.DrawRectangle(p, 0, 0, rect.Width - 1, rect.Height - 1);
            }
            int textHeight = Font.Height + 4;
            if (Image != null)
            {
                // On an 80×85 button with textHeight 21, a 32-pixel image gives min(32, 72, 56) =
                // 32 and is drawn at x 24, y 6.
                int size = Math.Min(Math.Min(Image.Width, rect.Width - 8), rect.Height - textHeight - 8);
                if (size > 0) g.DrawImage(Image, (rect.Width - size) / 2, 6, size, size);
            }
            var textRect = new Rectangle(0, rect.Height - textHeight - 2, rect.Width, textHeight);
            TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
