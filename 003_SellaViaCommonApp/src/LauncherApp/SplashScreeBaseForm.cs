/*
 * Runs optional startup update steps behind a borderless splash window with a spinner. The
 * constructor resets the caller's ManualResetEvent, evaluates every check function and remembers
 * the indexes of those that return text; it shows those texts together in one notification. When
 * nothing applies, Shown sets the event and closes the form, releasing whoever waits on it.
 * Otherwise it runs the matching load actions on a pool thread, then relaunches the executable and
 * ends the process, so on that path the event is not set.
 */
using SellaVia.GDISkin.Helper;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using SellaVia.GDISkin.Controls.NotificationControl;
using SellaVia.Common.Util.Mode;
using SellaVia.Common;
using SellaVia.Common.Util;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Controls.LoadingControl;
namespace SellaVia.CommonApp.LauncherApp
{
    public class SplashScreeBaseForm : Form
    {

        /// <summary>
        /// 是否点击了关闭
        /// </summary>
        private bool isUserClose = false;

        /// <summary>
        /// Load actions, addressed by the same indexes as the check functions.
        /// </summary>
        private List<Action> _doLoadAction = null;

        public bool isDoLoadAction = false;

        /// <summary>
        /// Indexes of checks whose result was non-empty, in ascending order; they pick which
        /// entries of _doLoadAction run.
        /// </summary>
        private List<int> _updateIndexs = new List<int>();

        private ManualResetEvent _resetEvent = null;
        public SplashScreeBaseForm(ManualResetEvent resetEvent, List<Func<string>> checkIsShowFun, List<Action> doLoadAction)
        {
            InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.SoftName.Text = UpdateParamConfig.SystemNameChs + "，正在更新本地数据 \r\n 请不要关机(大约需要几分钟)...";
            _resetEvent = resetEvent;


            this.loadingCircle.BackColor = Color.Transparent;
            this.loadingCircle.Color = Color.White;
            this.loadingCircle.InnerCircleRadius = 20;
            this.loadingCircle.OuterCircleRadius = 22;
            this.loadingCircle.NumberSpoke = 170;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.SpokeThickness = 2;

            // Reset before the checks run, so a thread waiting on the event blocks until Shown
            // finds nothing to do.
            resetEvent.Reset();
            _doLoadAction = doLoadAction;
            string tip = "";
            if (checkIsShowFun != null)
            {

                // Example: checks returning "", "A", null and "B" give tip "\r\nA\r\nB" and
                // indexes [1, 3].
                for (int i = 0; i < checkIsShowFun.Count; i++)
                {
                    var result = checkIsShowFun[i]();
                    if (!string.IsNullOrEmpty(result))
                    {
                        tip += "\r\n" + result;
                        _updateIndexs.Add(i);
                    }
                }
            }

            // With no checks, or with all results empty, the window is minimized and kept off the
            // taskbar until Shown closes it.
            if (checkIsShowFun == null || string.IsNullOrEmpty(tip))
            {
                isDoLoadAction = false;
                this.ShowInTaskbar = false;
                this.WindowState = FormWindowState.Minimized;
            }
            else
            {
                Notification.ShowCszsNotification("提示信息", tip);

                isDoLoadAction = true;
            }



        }

        /// <summary>
        /// Parameterless constructor only styles the spinner; it runs no checks and stores no
        /// event.
        /// </summary>
        public SplashScreeBaseForm()
        {
            InitializeComponent();


            this.loadingCircle.BackColor = Color.Transparent;
            this.loadingCircle.Color = Color.White;
            this.loadingCircle.InnerCircleRadius = 20;
            this.loadingCircle.OuterCircleRadius = 22;
            this.loadingCircle.NumberSpoke = 170;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.SpokeThickness = 2;
        }

        private void SplashScreeForm_Shown(object sender, EventArgs e)
        {

            // Nothing to run: isUserClose is set before Close so that FormClosing lets the close
            // through.
            if (!isDoLoadAction)
            {
                _resetEvent.Set();
                isUserClose = true;
                Close();
                return;
            }

            // A null action list leaves the form open, with the spinner idle and the event unset.
            if (this._doLoadAction == null) { return; }

            this.loadingCircle.Active = true;

            ThreadPool.QueueUserWorkItem((a) =>
            {
                try
                {
                    for (var i = 0; i < _updateIndexs.Count; i++)
                    {
                        // Each recorded index must be a valid position in _doLoadAction, so the
                        // action list needs an entry for every check that can return text.
                        _doLoadAction[_updateIndexs[i]]();
                    }
                }
                catch (Exception em)
                {
                    // A failing action shows a warning and exits the process with code 0; the
                    // remaining actions do not run.
                    NotifacionHelper.SellaViaMessageWarningBox(this, "错误：" + em.Message);
                    Environment.Exit(0);
                }
                // After all selected actions succeed, a new instance of the same executable is
                // started and this process ends.
                ProcessHelper.StartExtApp(Application.ExecutablePath);
                Environment.Exit(0);
            });



        }

        private void SplashScreeForm_FormClosing(object sender, FormClosingEventArgs e)
        {


            // Application exit or Windows shutdown ends the process at once instead of closing
            // only this form.
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
            {
                Environment.Exit(0);
                return;
            }

            // Any other close, such as the user closing the window, is cancelled unless Shown has
            // set isUserClose.
            if (isUserClose) { return; }
            e.Cancel = true;

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void SplashScreeBaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle loadingCircle;
        public System.Windows.Forms.Label SoftName;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SoftName = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.loadingCircle = new SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle();
            this.SuspendLayout();
            // 
            // SoftName
            // 
            this.SoftName.AutoSize = true;
            this.SoftName.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SoftName.ForeColor = System.Drawing.Color.White;
            this.SoftName.Location = new System.Drawing.Point(90, 18);
            this.SoftName.Name = "SoftName";
            this.SoftName.Size = new System.Drawing.Size(160, 19);
            this.SoftName.TabIndex = 7;
            this.SoftName.Text = "正在更新数据,请等待...";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.InnerCircleRadius = 19;
            this.loadingCircle.Location = new System.Drawing.Point(15, 18);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 24;
            this.loadingCircle.OuterCircleRadius = 20;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(57, 51);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.StylePreset = SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle.StylePresets.IE7;
            this.loadingCircle.TabIndex = 6;
            // 
            // SplashScreeBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(50, 156, 255);
            this.ClientSize = new System.Drawing.Size(395, 75);
            this.Controls.Add(this.loadingCircle);
            this.Controls.Add(this.SoftName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreeBaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新数据";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SplashScreeForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SplashScreeBaseForm_FormClosed);
            this.Shown += new System.EventHandler(this.SplashScreeForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
