/*
 * Shows a gray hint label over the text box while it is empty. The hint is a child label that
 * fills the box and uses one of two colors, depending on whether the box has focus. Text changes,
 * focus changes and control creation each recompute both visibility and color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.TextBoxControl
{
    /// <summary>
    /// 为空时显示水印提示文字的文本框
    /// </summary>
    public class WaterMarkTextBox : TextBox
    {
        private readonly Label _waterMarkLab;

        public WaterMarkTextBox()
        {
            _waterMarkLab = new Label { AutoSize = false, Dock = DockStyle.Fill, BackColor = Color.Transparent, ForeColor = Color.Gray, Cursor = Cursors.IBeam };
            // A click on the label would not reach the text box, so it is turned into focusing the
            // box.
            _waterMarkLab.Click += (s, e) => Focus();
            Controls.Add(_waterMarkLab);
            WaterMarkActiveForeColor = Color.Gray;
        }

        public string WaterMark
        {
            get { return _waterMarkLab.Text; }
            set { _waterMarkLab.Text = value; }
        }

        public Font WaterMarkFont
        {
            get { return _waterMarkLab.Font; }
            set { _waterMarkLab.Font = value; }
        }

        public Color WaterMarkForeColor { get; set; } = Color.Gray;

        /// <summary>
        /// 获得焦点时的水印文字颜色
        /// </summary>
        public Color WaterMarkActiveForeColor { get; set; }

        private void UpdateWaterMark()
        {
            // Any character hides the hint: TextLength 1 hides it, and deleting back to 0 shows it
            // again.
            _waterMarkLab.Visible = TextLength == 0;
            _waterMarkLab.ForeColor = Focused ? WaterMarkActiveForeColor : WaterMarkForeColor;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); UpdateWaterMark(); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); UpdateWaterMark(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); UpdateWaterMark(); }

        protected override void OnCreateControl() { base.OnCreateControl(); UpdateWaterMark(); }
    }
}
