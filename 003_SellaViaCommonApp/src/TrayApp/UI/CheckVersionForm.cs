/*
 * Shows the release notes of each new version and lets the user start the update or postpone it.
 * The choice is acted on in FormClosed: unless update was chosen and allowed, the busy flag on the
 * shared state context is cleared; otherwise the download-start event is raised and the stop-app
 * state is set on a thread-pool thread.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.CommonApp.TrayApp.StateHandler;
using SellaVia.GDISkin.Forms.GdiForm;

namespace SellaVia.CommonApp.TrayApp.UI
{
    /// <summary>
    /// 新版本确认：立即更新走停止程序→应用更新，暂不更新则空闲
    /// </summary>
    public class CheckVersionForm : BaseForm
    {
        private readonly DownloaderStateContext _stateContext;
        private readonly Func<bool> _isCanUpdate;
        /// <summary>
        /// Set only by the update button; any other way of closing leaves it false.
        /// </summary>
        private bool _isUpdate = false;

        public CheckVersionForm(DownloaderStateContext stateContext, Func<bool> isCanUpdate)
        {
            _stateContext = stateContext;
            _isCanUpdate = isCanUpdate;
            Text = UpdateParamConfig.SystemNameChs + "发现新版本";
            ClientSize = new Size(560, 360);
            MaximizeBox = MinimizeBox = false;
            leftToolPanle.Controls.Add(new Label { Text = Text, ForeColor = Color.White, AutoSize = true, Location = new Point(12, 14), Font = new Font("微软雅黑", 11F) });
            string text = "";
            foreach (PublishFileVs vs in stateContext.SystemLoadVersion.AllSysNewVesions)
            {
                text += vs.SoftName + " " + vs.AppVesion + " (" + vs.PublishTime.ToString("yyyy-MM-dd HH:mm") + ")\r\n"
                    + "发布说明：" + vs.PublishDes + "\r\n修复说明：" + vs.BugFixDes + "\r\n\r\n";
            }
            var infoTb = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = text };
            var btnPanel = new Panel { Dock = DockStyle.Bottom, Height = 46 };
            var updateBtn = new Button { Name = "updateBtn", Text = "立即更新", Size = new Size(95, 28), Location = new Point(330, 9) };
            var cancelBtn = new Button { Name = "cancelBtn", Text = "暂不更新", Size = new Size(95, 28), Location = new Point(440, 9) };
            updateBtn.Click += (s, e) => { _isUpdate = true; Close(); };
            cancelBtn.Click += (s, e) => Close();
            btnPanel.Controls.Add(updateBtn);
            btnPanel.Controls.Add(cancelBtn);
            PuginPanle.Controls.Add(infoTb);
            PuginPanle.Controls.Add(btnPanel);
            FormClosed += CheckVersionForm_FormClosed;
            SetLocationCenter();
        }

        private void CheckVersionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // isCanUpdate is checked only after the user chose to update, at close time, so a
            // state that forbids updating then takes the idle path.
            if (!_isUpdate || !_isCanUpdate())
            {
                _stateContext.IsBusy = false;
                return;
            }
            _stateContext.RiseStartDownUpdateFileEvent();
            // Queued to the thread pool so the state change does not run on the UI thread that is
            // closing the form.
            ThreadPool.QueueUserWorkItem(a => _stateContext.SetStateHandler(new StopAppForUpdateHandler()));
        }
    }
}
