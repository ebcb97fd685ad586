/*
 * A PictureBox that acts as a button. It swaps between normal, hover and pressed images as the
 * mouse state changes, and draws its Text centred over the image. Through IButtonControl it can
 * set the owning form's DialogResult and can be clicked from code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ButtonControl
{
    /// <summary>
    /// 图片按钮：正常/悬停/按下三态图片，文字绘制在图片上
    /// </summary>
    public class ImageButton : PictureBox, IButtonControl
    {
        private Image _normalImage;
        private bool _hover;
        private bool _down;
        /// <summary>
        /// The tooltip belongs to this control and is disposed together with it.
        /// </summary>
        private readonly ToolTip _toolTip = new ToolTip();
        private string _toolTipText;

        public ImageButton()
        {
            Cursor = Cursors.Hand;
            TextColor = Color.White;
        }

        public Image NormalImage
        {
            get { return _normalImage; }
            // A new normal image is shown right away only while the button is neither hovered nor
            // pressed. Otherwise it appears the next time ShowState runs.
            set { _normalImage = value; if (!_hover && !_down) Image = value; }
        }

        public Image HoverImage { get; set; }

        public Image DownImage { get; set; }

        public Color TextColor { get; set; }

        public string ToolTipText
        {
            get { return _toolTipText; }
            set { _toolTipText = value; _toolTip.SetToolTip(this, value); }
        }

        /// <summary>
        /// Shows Text in the property grid, and invalidates on set so that the text drawn over the
        /// image is redrawn.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        public DialogResult DialogResult { get; set; }

        public void NotifyDefault(bool value)
        {
        }

        /// <summary>
        /// Goes through OnClick, so a click from code applies DialogResult the same way a mouse
        /// click does.
        /// </summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            var form = FindForm();
            // DialogResult.None leaves the form untouched. Any other value is copied to the form,
            // which closes it when it is shown modally.
            if (form != null && DialogResult != DialogResult.None) form.DialogResult = DialogResult;
            base.OnClick(e);
        }

        private void ShowState()
        {
            // The pressed image is used when the button is down and a DownImage exists. Otherwise
            // the hover image is used when hovered or down and a HoverImage exists, else the
            // normal image. For example, pressed with only a HoverImage set shows the hover image.
            // A null result keeps the current Image.
            Image img = _down && DownImage != null ? DownImage : (_hover || _down) && HoverImage != null ? HoverImage : _normalImage;
            if (img != null) Image = img;
        }

        protected override void OnMouseEnter(EventArgs e) { _hover = true; ShowState(); base.OnMouseEnter(e); }

        /// <summary>
        /// Leaving also clears the pressed state, so dragging off the button drops the pressed
        /// look.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) { _hover = false; _down = false; ShowState(); base.OnMouseLeave(e); }

        /// <summary>
        /// Only the left mouse button shows the pressed image.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) { if (e.Button == MouseButtons.Left) { _down = true; ShowState(); } base.OnMouseDown(e); }

        protected override void OnMouseUp(MouseEventArgs e) { _down = false; ShowState(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
