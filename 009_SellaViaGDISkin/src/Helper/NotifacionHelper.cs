/*
 * Shows skinned message boxes, short toasts and a corner notification, each first moved onto a
 * suitable UI thread. That is the owner's or anchor's thread when it has a live handle, otherwise
 * the caller's, and for the notification a new message-loop thread when no form is open. All
 * message-box overloads end in one method, which builds a dialog whose buttons mirror
 * MessageBoxButtons. Toasts are borderless timed forms placed over their anchor.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SellaVia.GDISkin.Controls.ButtonControl;
using SellaVia.GDISkin.Controls.NotificationControl;
using SellaVia.GDISkin.Enum;
using SellaVia.GDISkin.Forms.CommForm;
using SellaVia.GDISkin.Resource;

namespace SellaVia.GDISkin.Helper
{
    /// <summary>
    /// 皮肤消息框、提示条与右下角弹窗
    /// </summary>
    public static class NotifacionHelper
    {
        public static DialogResult SellaViaMessageBox(this string text)
        {
            return SellaViaMessageBox(null, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult SellaViaMessageBox(IWin32Window owner, string text)
        {
            return SellaViaMessageBox(owner, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult SellaViaMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return SellaViaMessageBox(null, text, caption, buttons, icon);
        }

        public static DialogResult SellaViaMessageWarningBox(string text)
        {
            return SellaViaMessageBox(null, text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult SellaViaMessageWarningBox(IWin32Window owner, string text)
        {
            return SellaViaMessageBox(owner, text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 显示皮肤消息框；owner 所在线程非当前线程时转到其界面线程显示
        /// </summary>
        public static DialogResult SellaViaMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var ownerCtl = owner as Control;
            // A disposed or handleless owner can be neither invoked on nor used as a parent, so
            // the box falls back to an unowned one centered on the screen.
            if (ownerCtl != null && (ownerCtl.IsDisposed || !ownerCtl.IsHandleCreated)) ownerCtl = null;
            if (ownerCtl != null && ownerCtl.InvokeRequired)
            {
                // Re-enters on the owner's thread and hands the result back to the caller
                // synchronously.
                return (DialogResult)ownerCtl.Invoke(new Func<DialogResult>(() => SellaViaMessageBox(ownerCtl, text, caption, buttons, icon)));
            }
            using (var form = new SellaViaMessageForm(text, caption, buttons, icon))
            {
                var ownerForm = ownerCtl == null ? null : ownerCtl.FindForm();
                // Only a visible owner form becomes the parent; otherwise the dialog is shown
                // without an owner.
                if (ownerForm != null && ownerForm.Visible)
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    return form.ShowDialog(ownerForm);
                }
                form.StartPosition = FormStartPosition.CenterScreen;
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// 右下角弹出通知（可在任意线程调用）
        /// </summary>
        public static void ShowBGNoticationPop(string title, string body)
        {
            Func<NotificationHost> create = () => new NotificationHost(7000, false, title, body, SellaVia.GDISkin.Properties.Resources.cszslog, Color.FromArgb(50, 156, 255), Color.White, Color.White, Color.FromArgb(102, 102, 102));
            // The first open form serves only as a thread to post to; BeginInvoke returns without
            // waiting for the popup.
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.IsHandleCreated && !main.IsDisposed)
            {
                main.BeginInvoke(new Action(() => create().Show()));
                return;
            }
            // With no usable form there is no loop to post to, so an STA thread runs its own loop
            // for the popup; as a background thread it does not keep the process alive.
            var t = new Thread(() => Application.Run(create()));
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        public static void ShowCszsToast(ref Control control, string msg, Color color)
        {
            ShowCszsToast(ref control, msg, color, DirectionEnum.Center, 2000);
        }

        public static void ShowCszsToast(this string msg, Control control, Color color, DirectionEnum direction)
        {
            ShowCszsToast(ref control, msg, color, direction, 2000);
        }

        /// <summary>
        /// 在控件上显示短时提示条，color 为文字颜色（白色一般提示，红色警告）
        /// </summary>
        public static void ShowCszsToast(ref Control control, string msg, Color color, DirectionEnum direction, int showTimeMSec)
        {
            // A lambda cannot capture a ref parameter, so the control is copied to a local first;
            // the caller's variable is never reassigned.
            Control anchor = control;
            Action show = () => new ToastForm(anchor, msg, color, direction, showTimeMSec).Show();
            // The toast is created on the anchor's thread when it has a live handle, otherwise on
            // the calling thread.
            if (anchor != null && !anchor.IsDisposed && anchor.IsHandleCreated) anchor.InvokeAction(show);
            else show();
        }
    }

    /// <summary>
    /// The first button is the Enter default, and closing without a button yields the last button's
    /// result.
    /// </summary>
    internal class SellaViaMessageForm : BaseDialogForm
    {
        public SellaViaMessageForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Text = caption;
            titleLab.Text = caption;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(400, 200);
            var pic = new PictureBox { Location = new Point(24, 24), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Transparent };
            if (icon != MessageBoxIcon.None) pic.Image = AssemblyHelper.GetMessageBoxImage(icon);
            var lab = new Label { Location = new Point(70, 24), Size = new Size(310, 80), Text = text, ForeColor = Color.FromArgb(102, 102, 102) };
            PuginPanle.Controls.Add(pic);
            PuginPanle.Controls.Add(lab);
            DialogResult[] results;
            string[] texts;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; texts = new[] { "确定", "取消" }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; texts = new[] { "是", "否" }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; texts = new[] { "是", "否", "取消" }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; texts = new[] { "重试", "取消" }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; texts = new[] { "中止", "重试", "忽略" }; break;
                default: results = new[] { DialogResult.OK }; texts = new[] { "确定" }; break;
            }
            // Buttons are 74 wide on an 84-pixel pitch, packed to the right: two buttons start at
            // x 216 and 300, and the second ends at 374.
            int x = 400 - 16 - results.Length * 84;
            for (int i = 0; i < results.Length; i++)
            {
                var btn = new ColorBtn { Text = texts[i], DialogResult = results[i], Size = new Size(74, 26), Location = new Point(x + i * 84, 110) };
                PuginPanle.Controls.Add(btn);
                if (i == 0) AcceptButton = btn;
            }
            // With no cancel button, Escape is not mapped to any result.
            CancelButton = null;
            CloseBox = true;
            DialogResult closeResult = results[results.Length - 1];
            // Closing by the close box reports the last button's result: Cancel for OKCancel, No
            // for YesNo, OK for a single button.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.None) DialogResult = closeResult; };
        }
    }

    /// <summary>
    /// A borderless, topmost window at 90% opacity, sized around its text and closed by a one-shot
    /// timer.
    /// </summary>
    internal class ToastForm : Form
    {
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();

        public ToastForm(Control anchor, string msg, Color color, DirectionEnum direction, int showTimeMSec)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(64, 64, 64);
            Opacity = 0.9;
            var lab = new Label { AutoSize = true, Text = msg, ForeColor = color, Font = new Font("宋体", 10.5F), Location = new Point(12, 10), MaximumSize = new Size(480, 0) };
            Controls.Add(lab);
            // The label wraps at 480 pixels, and the form adds 12 pixels on each side and 10 at
            // top and bottom: a 200x14 text gives a 224x34 client area.
            var size = lab.GetPreferredSize(new Size(480, 0));
            ClientSize = new Size(size.Width + 24, size.Height + 20);
            // Positions the toast against the anchor's client area in screen coordinates, or
            // against the primary working area when there is no live anchor.
            Rectangle area = anchor != null && !anchor.IsDisposed && anchor.IsHandleCreated
                ? anchor.RectangleToScreen(anchor.ClientRectangle)
                : Screen.PrimaryScreen.WorkingArea;
            int cx = area.Left + (area.Width - Width) / 2;
            int cy = area.Top + (area.Height - Height) / 2;
            // Centered by default. Top sits 10 pixels below the top edge, Right 10 pixels in from
            // the right edge and B2M 10 pixels above the bottom, each keeping the other axis
            // centered.
            switch (direction)
            {
                case DirectionEnum.Top: cy = area.Top + 10; break;
                case DirectionEnum.Right: cx = area.Right - Width - 10; break;
                case DirectionEnum.B2M: cy = area.Bottom - Height - 10; break;
            }
            Location = new Point(cx, cy);
            // A zero or negative duration falls back to 2000 milliseconds.
            _timer.Interval = showTimeMSec > 0 ? showTimeMSec : 2000;
            // Stopping first keeps the timer from ticking again while Close runs.
            _timer.Tick += (s, e) => { _timer.Stop(); Close(); };
            _timer.Start();
        }

        /// <summary>
        /// The toast never takes focus from the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation { get { return true; } }

        protected override void Dispose(bool disposing)
        {
            // The timer belongs to no components container, so it is disposed here by hand.
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
