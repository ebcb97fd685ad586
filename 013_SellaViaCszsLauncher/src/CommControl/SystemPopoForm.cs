/*
 * A borderless, topmost toast in the bottom-right corner of the primary screen that shows a
 * notification's subject and body. Unless isStay is set, a WinForms timer closes it after
 * showTimeMSec. The × label closes it at once. Clicking the body stops the timer, opens
 * SystemNoticeForm modally and closes the toast when that dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Common.Util.Mode;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.Launcher.CommControl
{
    /// <summary>
    /// 右下角气泡提示：显示 showTimeMSec 毫秒后自动关闭（isStay 为 true 时不自动关闭）；点击正文打开通知窗口
    /// </summary>
    public class SystemPopoForm : Form
    {
        private Timer closeTimer = new Timer();

        public SystemPopoForm(NotifactionMode notifaction, int showTimeMSec, bool isStay, UserLoginMode userLogin)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.White;
            Size = new Size(300, 160);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Keeps a 4-pixel margin inside the working area: for an area whose right edge is 1920
            // and bottom is 1040, the 300×160 toast sits at (1616, 876).
            Location = new Point(area.Right - Width - 4, area.Bottom - Height - 4);
            Label titleLab = new Label { Dock = DockStyle.Top, Height = 30, BackColor = Color.FromArgb(50, 156, 255), ForeColor = Color.White, TextAlign = ContentAlignment.MiddleLeft,
                Text = " " + (string.IsNullOrEmpty(notifaction.Subject) ? notifaction.FormAddress : notifaction.Subject) };
            Label closeLab = new Label { Text = "×", ForeColor = Color.White, BackColor = Color.Transparent, AutoSize = true, Location = new Point(280, 7), Cursor = Cursors.Hand };
            closeLab.Click += (s, e) => Close();
            titleLab.Controls.Add(closeLab);
            Label bodyLab = new Label { Dock = DockStyle.Fill, Padding = new Padding(8), Text = notifaction.Body, Cursor = Cursors.Hand };
            bodyLab.Click += (s, e) =>
            {
                // Stopping first keeps a tick from closing the toast while the modal dialog is
                // still open.
                closeTimer.Stop();
                using (SystemNoticeForm frm = new SystemNoticeForm(notifaction, userLogin)) frm.ShowDialog();
                Close();
            };
            Controls.Add(bodyLab);
            Controls.Add(titleLab);
            // Timer.Interval rejects values below 1, so zero or negative times become 1 ms.
            closeTimer.Interval = Math.Max(1, showTimeMSec);
            closeTimer.Tick += (s, e) => { closeTimer.Stop(); Close(); };
            if (!isStay) closeTimer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The timer is not in Controls, so it is disposed here explicitly.
            closeTimer.Dispose();
            base.OnFormClosed(e);
        }
    }
}
