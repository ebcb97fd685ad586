/*
 * Shows a skinned progress window while selected startup update steps run, then closes it and
 * releases the caller's ManualResetEvent. The constructor resets the event, evaluates every check
 * function, records the indexes whose result is non-empty and shows their texts in one
 * notification. Shown either closes at once when nothing applies, or runs the recorded load
 * actions on a pool thread and hands the close back to the UI thread. While the form is visible, a
 * timer rewrites the label with the current time. FormClosing refuses any close that isUserClose
 * does not allow.
 */
using SellaVia.GDISkin.Forms.GdiForm;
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
using SellaVia.GDISkin.Controls.LoadingControl;


namespace SellaVia.CommonApp.LauncherApp
{
    public class SplashScreeForm:BaseForm
    {

        /// <summary>
        /// 是否点击了关闭
        /// </summary>
        private bool isUserClose = false;

        private List<Action> _doLoadAction = null;

        /// <summary>
        /// True only when at least one check returned non-empty text; Shown uses it to decide
        /// whether the load actions run.
        /// </summary>
        private bool isDoLoadAction = false;

        private List<int> _updateIndexs = new List<int>();

        private ManualResetEvent _resetEvent = null;
        public SplashScreeForm(ManualResetEvent resetEvent, List<Func<string>> checkIsShowFun, List<Action> doLoadAction)
        {
            InitializeComponent();
            _resetEvent = resetEvent;


             this.loadingCircle.BackColor = Color.Transparent;
            this.loadingCircle.Color = Color.White;
            this.loadingCircle.InnerCircleRadius = 20;
            this.loadingCircle.OuterCircleRadius = 22;
            this.loadingCircle.NumberSpoke = 170;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.SpokeThickness = 2;

            // Reset first, so a caller waiting on the event stays blocked until this form finishes
            // or finds nothing to do.
            resetEvent.Reset();
            // StartPosition is Manual, so the window position comes from SetLocationCenter rather
            // than from Windows.
            SetLocationCenter();
            _doLoadAction = doLoadAction;
            string tip = "";
            if (checkIsShowFun != null)
            {

                // A check's index is kept only when it returns text; for example, results "", "A"
                // and "B" give indexes [1, 2] and two tip lines.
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

            // No applicable checks: the window is minimized and hidden from the taskbar until
            // Shown closes it.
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

        public SplashScreeForm()
        {
            InitializeComponent();
          
        }

        private void SplashScreeForm_Shown(object sender, EventArgs e)
        {

            // Starts the label clock; no Interval is set, so the WinForms default of 100 ms
            // applies.
            timer1.Enabled = true;
            if (!isDoLoadAction)
            {
                // The event is set before Close, so the waiter is released as the form closes
                // right away.
                _resetEvent.Set();
                isUserClose = true;
                this.Close();

                return;
            }

            // A null action list leaves the form open, with the spinner idle and the event unset.
            if (this._doLoadAction == null) { return; }

            this.loadingCircle.Active = true;

            // Selected actions run in check order on a pool thread; an exception is logged and the
            // form still closes.
            ThreadPool.QueueUserWorkItem((a) =>
            {
                try
                {
                    for (var i = 0; i < _updateIndexs.Count; i++)
                    {
                        _doLoadAction[_updateIndexs[i]]();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Error(ex.ToString());
                }

                // Invoke runs the close on the UI thread, which owns the form, and blocks the pool
                // thread until it finishes.
                this.Invoke(new MethodInvoker(() => new Action(() =>
                    {
                        // isUserClose is set before Close so that FormClosing does not cancel. The
                        // event is set before the IsDisposed check, so the waiter is released even
                        // if the form is already gone.
                        isUserClose = true;
                        _resetEvent.Set();
                        if (this.IsDisposed) { return; }
                        // Errors from Close are swallowed, so the pool thread ends without an
                        // exception.
                        try
                        {
                            this.Close();
                        }
                        catch { }
                    }).Invoke()));
            });

        }

        private void SplashScreeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is brought to the front and shown before the reason is checked, so a
            // cancelled close leaves it visible on top.
            this.TopMost = true;
            Show();

            // Application exit or Windows shutdown ends the whole process immediately.
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
            {
                Environment.Exit(0);
                return;
            }

            if (isUserClose) { return; }
            e.Cancel = true;

        }

        /// <summary>
        /// Each tick rewrites the label with the current time and repaints at once, so progress
        /// stays visible while the actions run.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.SoftName.Text = "正在更新...." + DateTime.Now;
            this.Refresh();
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
            this.loadingCircle = new SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle();
            this.SoftName = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolPanle.SuspendLayout();
            this.topFormPanle.SuspendLayout();
            this.BackgroundPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PuginPanle
            // 
            this.PuginPanle.Location = new System.Drawing.Point(0, 65);
            this.PuginPanle.Size = new System.Drawing.Size(416, 1);
            // 
            // toolPanle
            // 
            this.toolPanle.Controls.Add(this.loadingCircle);
            this.toolPanle.Controls.Add(this.SoftName);
            this.toolPanle.Location = new System.Drawing.Point(10, 0);
            this.toolPanle.Size = new System.Drawing.Size(291, 65);
            // 
            // topFormPanle
            // 
            this.topFormPanle.Size = new System.Drawing.Size(416, 65);
            // 
            // rightToolPanle
            // 
            this.rightToolPanle.Location = new System.Drawing.Point(301, 0);
            this.rightToolPanle.Size = new System.Drawing.Size(115, 65);
            // 
            // leftToolPanle
            // 
            this.leftToolPanle.Size = new System.Drawing.Size(10, 65);
            // 
            // BackgroundPanle
            // 
            this.BackgroundPanle.Size = new System.Drawing.Size(416, 66);
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.InnerCircleRadius = 19;
            this.loadingCircle.Location = new System.Drawing.Point(3, 11);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 24;
            this.loadingCircle.OuterCircleRadius = 20;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(57, 51);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.StylePreset = SellaVia.GDISkin.Controls.LoadingControl.LoadingCircle.StylePresets.IE7;
            this.loadingCircle.TabIndex = 3;
            // 
            // SoftName
            // 
            this.SoftName.AutoSize = true;
            this.SoftName.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.SoftName.ForeColor = System.Drawing.Color.White;
            this.SoftName.Location = new System.Drawing.Point(63, 21);
            this.SoftName.Name = "SoftName";
            this.SoftName.Size = new System.Drawing.Size(163, 30);
            this.SoftName.TabIndex = 5;
            this.SoftName.Text = "正在更新数据...";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SplashScreeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 66);
            this.CloseBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "正在更新数据";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SplashScreeForm_FormClosing);
            this.Shown += new System.EventHandler(this.SplashScreeForm_Shown);
            this.toolPanle.ResumeLayout(false);
            this.toolPanle.PerformLayout();
            this.topFormPanle.ResumeLayout(false);
            this.BackgroundPanle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
