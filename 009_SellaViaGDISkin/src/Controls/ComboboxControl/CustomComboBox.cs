/*
 * A ComboBox whose drop-down is replaced by any control, hosted in a ToolStripDropDown. Setting
 * DropDownControl rebuilds the popup. A mouse press or the native drop-down request then shows the
 * popup below the box at the size chosen by DropDownSizeMode, and the native list is closed again.
 * With no control assigned, it behaves like a plain ComboBox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaVia.GDISkin.Controls.ComboboxControl
{
    /// <summary>
    /// 下拉部分显示任意控件（DropDownControl）的组合框
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        public enum SizeMode
        {
            UseComboSize,
            UseControlSize,
            UseDropDownSize
        }

        private Control _dropDownControl;
        private ToolStripDropDown _popup;
        /// <summary>
        /// Records when the popup last closed, so the mouse handler can ignore a press that arrives
        /// right after.
        /// </summary>
        private DateTime _closedAt = DateTime.MinValue;

        public SizeMode DropDownSizeMode { get; set; } = SizeMode.UseComboSize;

        public Size DropSize { get; set; } = new Size(121, 106);

        public Size ControlSize { get; set; } = new Size(1, 1);

        public bool AllowResizeDropDown { get; set; }

        public Control DropDownControl
        {
            get { return _dropDownControl; }
            set
            {
                _dropDownControl = value;
                if (_popup != null)
                {
                    _popup.Dispose();
                    _popup = null;
                }
                if (value == null) return;
                // ControlSize is taken from the control's size at the moment it is assigned and is
                // used by UseControlSize.
                ControlSize = value.Size;
                _popup = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty, Margin = Padding.Empty };
                _popup.Items.Add(new ToolStripControlHost(value) { AutoSize = false, Padding = Padding.Empty, Margin = Padding.Empty });
                _popup.Closed += (s, e) => _closedAt = DateTime.Now;
            }
        }

        public void ShowDropDown()
        {
            if (_popup == null) return;
            // UseComboSize uses the box's own width with DropSize's height: a 150-pixel-wide box
            // with DropSize 121×106 opens at 150×106.
            Size size = DropDownSizeMode == SizeMode.UseControlSize ? ControlSize
                : DropDownSizeMode == SizeMode.UseDropDownSize ? DropSize : new Size(Width, DropSize.Height);
            _dropDownControl.Size = size;
            _popup.Items[0].Size = size;
            _popup.Size = size;
            _popup.Show(this, new Point(0, Height));
        }

        public void HideDropDown()
        {
            if (_popup != null) _popup.Close();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_popup == null)
            {
                base.OnMouseDown(e);
                return;
            }
            // A click on the box while the popup is open closes the popup first. The 200 ms gap
            // stops that same click from opening it again. Skipping base.OnMouseDown also means
            // MouseDown handlers are not raised while a popup exists.
            if (!_popup.Visible && (DateTime.Now - _closedAt).TotalMilliseconds > 200) ShowDropDown();
        }

        protected override void OnDropDown(EventArgs e)
        {
            if (_popup != null)
            {
                // The native list is closed after the current message has been handled, leaving
                // only the custom popup visible.
                BeginInvoke(new Action(() => DroppedDown = false));
                if (!_popup.Visible) ShowDropDown();
                return;
            }
            base.OnDropDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _popup != null) _popup.Dispose();
            base.Dispose(disposing);
        }
    }
}
