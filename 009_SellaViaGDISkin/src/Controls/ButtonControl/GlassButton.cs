/*
 * A transparent button that paints itself. It shows a translucent white vertical gradient while
 * hovered or focused, the Bitmap centred near the top, and the text in a strip along the bottom,
 * which turns light grey when the button is disabled.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ButtonControl
{
    /// <summary>
    /// 标题栏玻璃效果按钮：图标在上，文字在下
    /// </summary>
    public class GlassButton : Button
    {
        private bool _hover;
        private Bitmap _bitmap;

        public Bitmap Bitmap
        {
            get { return _bitmap; }
            set { _bitmap = value; Invalidate(); }
        }

        public GlassButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
            ForeColor = Color.White;
            Size = new Size(70, 76);
        }

        protected override void OnMouseEnter(EventArgs e) { _hover = true; Invalidate(); base.OnMouseEnter(e); }

        protected override void OnMouseLeave(EventArgs e) { _hover = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var rect = ClientRectangle;
            if (rect.Width <= 0 || rect.Height <= 0) return;
            base.OnPaintBackground(e);
            if (_hover || Focused)
            {
                using (var b = new LinearGradientBrush(rect, Color.FromArgb(90, Color.White), Color.FromArgb(20, Color.White), LinearGradientMode.Vertical)) g.FillRectangle(b, rect);
            }
            int textHeight = Font.Height + 4;
            if (_bitmap != null)
            {
                // The image stays square and is capped by its own width, the width minus 8 and the
                // height left above the text. With Font.Height 17, textHeight is 21; a 48-pixel
                // bitmap on a 70×76 button gives min(48, 62, 49) = 48, drawn at x 11, y 4.
                int size = Math.Min(Math.Min(_bitmap.Width, rect.Width - 8), rect.Height - textHeight - 6);
                // On a button too small to leave room, size is zero or negative and only the text
                // is drawn.
                if (size > 0) g.DrawImage(_bitmap, (rect.Width - size) / 2, 4, size, size);
            }
            // The text strip is textHeight tall and sits 2 pixels above the bottom edge.
            TextRenderer.DrawText(g, Text, Font, new Rectangle(0, rect.Height - textHeight - 2, rect.Width, textHeight), Enabled ? ForeColor : Color.LightGray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
