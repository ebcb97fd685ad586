/*
 * Hosts the update progress window. The form starts minimized and out of the taskbar unless debug
 * mode is on, and once Shown it runs StateContext.Start on a thread-pool thread. StateContext
 * events drive the UI: the start-update event makes the window visible and starts the spinner,
 * timer and progress animation, while the update-result event raises a notification on the UI
 * thread. Callers must assign StateContext and call Initialize before the form is shown, so that
 * the handlers are attached. Closing is refused except on an application exit call or a Windows
 * shutdown while the context is not busy.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SellaVia.Cszs.UpdateCore;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Controls.NotificationControl;
using SellaVia.GDISkin.Forms.GdiForm;
using SellaVia.GDISkin.Helper;
using SellaVia.GDISkin.Controls.LoadingControl;
using NLog;
namespace SellaVia.CommonApp.UpdateApp
{
    public partial class BaseUpdateForm : BaseForm
    {
        #region ==参数定义==

        /// <summary>
        /// Version info passed in by the updating constructor. It is null with the parameterless
        /// constructor, in which case the Shown handler skips logging it.
        /// </summary>
        private global::SellaVia.Common.UpdateCore.Core.PublishFileVs _sysFileVersion;
        /// <summary>
        /// Created in the Shown handler, not at construction.
        /// </summary>
        Logger logger = null;
        public UpdaterStateContext StateContext { get; set; }
        /// <summary>
        /// Set true once the start-update event has switched the window into its visible working
        /// state.
        /// </summary>
        public bool isDoUpdateNow = false;
        #endregion

        #region ==构造函数==

        public BaseUpdateForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 更新用
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="sysFileVersion"></param>
        public BaseUpdateForm(string cmd, global::SellaVia.Common.UpdateCore.Core.PublishFileVs sysFileVersion)
        {
            InitializeComponent();
            _sysFileVersion = sysFileVersion;
            // Uses the running executable's icon for the window and, converted to a bitmap, for
            // the logo box, replacing the designer image.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.pictureBox1.Image = Icon.ToBitmap();
            // The tip names the parent of the startup directory; for example, a program started
            // from C:\App\bin suggests C:\App as the folder to trust.
            this.tipLab.Text = "    为了避免程序的文件被错误删除，我们强烈建议将程序安装根目录\r\n"
                               + Directory.GetParent(Application.StartupPath).FullName + "\r\n加入杀毒软件,安全卫士,电脑管家信任目录。\r\n";
        }

        #endregion

        #region ==辅助方法==
        //产品LOGO
        public void SetTitieImage(Image imange)
        {
            pictureBox1.Image = imange;
        }

        /// <summary>
        /// Precondition: StateContext must be assigned first, since its events are subscribed here
        /// without a null check. Calling this twice attaches each handler twice.
        /// </summary>
        public void Initialize()
        {
            this.Text = SellaVia.Common.UpdateCore.Core.UpdateParamConfig.CszsUpdateTitile;
            //更新组件
            loadingCircle.BackColor = Color.Transparent;
            loadingCircle.Color = Color.White;
            loadingCircle.InnerCircleRadius = 25;
            loadingCircle.OuterCircleRadius = 28;
            loadingCircle.NumberSpoke = 170;
            loadingCircle.RotationSpeed = 100;
            loadingCircle.SpokeThickness = 2;

            // Outside debug mode the window stays minimized and hidden from the taskbar until the
            // start-update event restores it.
            if (!BaseStateContent.IsDebugMode)
            {
                this.ShowInTaskbar = false;
                this.WindowState = FormWindowState.Minimized;
            }
            else
            {
                this.ShowInTaskbar = true;
                this.WindowState = FormWindowState.Normal;
            }

            StateContext.SetUpFinishHandler += new EventHandler<IsFinishSetUpTaskEvent>(StateContextSetUpFinishHandler);
            StateContext.StartUpdateHandler += new EventHandler(StateContextStartUpdateHandler);
            StateContext.UpdateResultHandler +=new EventHandler<UpdateResultEventArgs>(DownloaderStateContext_UpdateResultHandler);
            SetLocationCenter();
        }

        private void DownloaderStateContext_UpdateResultHandler(object sender, UpdateResultEventArgs e)
        {
            Action updateResultMgsErrAction = () =>
            {
                Notification.ShowCszsNotification("提示信息", e.UpdateResult);
            };
            // The event may arrive from a worker thread, so the notification is marshalled to the
            // form's thread.
            InvokeHelper.InvokeAction(this, updateResultMgsErrAction);
        }

        private void StateContextStartUpdateHandler(object sender, EventArgs e)
        {
            ShowStartDownState();
        }

        /// <summary>
        /// 显示进入可以启动下载界面
        /// </summary>
        public void ShowStartDownState()
        {
            // Invoke runs the block synchronously on the UI thread, so a caller on the worker
            // thread waits until the window state has changed.
            this.Invoke(new MethodInvoker(()=>new Action(() =>
            {
                isDoUpdateNow = true;
                this.loadingCircle.Visible = true;
                this.loadingCircle.Active = true;
                this.ShowInTaskbar = true;
                this.WindowState = FormWindowState.Normal;
                this.timer1.Enabled = true;
                this.progressBarEx1.StartAnimation();
            })()));
        }

        void StateContextSetUpFinishHandler(object sender, IsFinishSetUpTaskEvent e)
        {
        }
        #endregion

        #region ==事件回调方法==

        private void UpdaterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is allowed only for an explicit application exit, or for a Windows shutdown
            // while the context is not busy. Every other reason, including the user closing the
            // window, is cancelled below.
            if ((e.CloseReason == CloseReason.ApplicationExitCall) || (e.CloseReason == CloseReason.WindowsShutDown && !StateContext.IsBusy))
            {
                e.Cancel = false;
                Notification.ShowCszsNotification("提示信息", global::SellaVia.Common.UpdateCore.Core.UpdateParamConfig.SystemNameChs + ",正忙，请稍等!" + e.CloseReason.ToString());
                return;
            }
            e.Cancel = true;        
        }


        private void UpdaterForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 分离的线程启动下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdaterForm_Shown(object sender, EventArgs e)
        {
            logger = LogManager.GetCurrentClassLogger();
            this.Text = UpdateParamConfig.SystemNameChs + "更新服务" + Assembly.GetExecutingAssembly().GetName().Version;

            if (_sysFileVersion != null)
            {
                logger.Info("启动" + this.Text + "," + _sysFileVersion.AppVesion);
            }
            // Start runs on a pool thread so the form stays responsive. Its exceptions are printed
            // to the console and then rethrown.
            if(StateContext!=null)ThreadPool.QueueUserWorkItem(a =>
            {
                try
                {
                    StateContext.Start();

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    throw;
                }
            });
        }


        #endregion

    }
}
