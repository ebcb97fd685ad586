/*
 * Runs a hidden tray window that takes commands from other processes, shows update dialogs and
 * drives version checks through a shared DownloaderStateContext. The two-argument constructor sets
 * the icon and message decoder and hides the form unless debug mode is on, and Initialize must run
 * before SHOW_MAIN_FORM commands are honoured. When the form is first shown it either calls
 * RunCszsMainForm.RunMainFom or replays the startup command, subscribes to the context's events,
 * and starts the update state machine on a pool thread. CheckVersion downloads version files
 * behind an opaque layer and restarts that machine when newer versions exist. A user close only
 * hides the window, while ExitApp ends the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.CommonApp.CommonControl.MsgForm;
using SellaVia.CommonApp.TrayApp.StateHandler;
using SellaVia.Cszs.UpdateCore;
using NLog;
using Newtonsoft.Json.Linq;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.Common.Util;
using System.Linq;
using System.ServiceProcess;

namespace SellaVia.CommonApp.TrayApp.UI
{
    public partial class BaseTrayForm : MsgMainForm
    {
        /// <summary>
        /// Must be assigned before the form is shown, because DownloaderForm_Shown, CheckVersion,
        /// ShowAppAbout and the event handlers dereference it without a null check.
        /// </summary>
        public DownloaderStateContext StateContext { get; set; }

        /// <summary>
        /// Returns null or empty when an update may start; any other string is a reason that
        /// IsCanUpdate logs before refusing. When unset, updates are always allowed.
        /// </summary>
        public Func<string> CheckIsCanStartUpdate;

        public void SetTitieImage(Image imange)
        {
            this.pictureBox1.Image = imange;
        }

        /// <summary>
        /// Assigned only in DownloaderForm_Shown, so the no-new-version branch of CheckVersion
        /// relies on the form having been shown first.
        /// </summary>
        Logger logger = null;
        /// <summary>
        /// Set by ExitApp so DownloaderForm_FormClosing lets the close through instead of hiding
        /// the window.
        /// </summary>
        bool _isUserClose = false;
        /// <summary>
        /// Set by Initialize; until then DoCmd ignores SHOW_MAIN_FORM.
        /// </summary>
        bool _isInitilize = false;

        PublishFileVs _sePublishFileVs;

        public BaseTrayForm()
        {
            InitializeComponent();
        }

        #region 初始化操作
        public BaseTrayForm(string runCmd, PublishFileVs sePublishFileVs)
            : base(runCmd)
        {
            InitializeComponent();
            // In the designer only the controls are built; the runtime setup below is skipped.
            if (this.DesignMode) return;
            this._sePublishFileVs = sePublishFileVs;
            this.RunCmd = runCmd;
            this.WindowsMessage = DecodeWindowsMessage;
            // The title picture and label stay hidden until DownloaderForm_Shown makes them
            // visible.
            pictureBox1.Visible = false;
            SoftNameLb.Visible = false;

            // The window and the title picture both use the icon of the running executable.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            pictureBox1.Image = this.Icon.ToBitmap();
          

            if (!BaseStateContent.IsDebugMode)
            {
                StartHide();
            }
        }
        
        public void Initialize()
        {
            if (this.DesignMode) return;
            SetLocationCenter();
            this.Text = UpdateParamConfig.DownloaderTitile;
            _isInitilize = true;
        }

        public override void DoCmd(FormMsgProtocol cds)
        {
            // Each branch below is exclusive, and base.DoCmd runs after whichever matched, except
            // after SERVICE_EXIT, where Environment.Exit ends the process first.
            int windowsMessage = cds.Cmd.ToInt32();
            if (windowsMessage == (int)ExchangeMode.SHOW_MAIN_FORM && this._isInitilize)
            {
                InvokeHelper.InvokeAction(this, () =>
                {
                    // TopMost is switched on and straight back off to raise the window above
                    // others without leaving it pinned; CheckVersion then runs on the UI thread.
                    this.TopMost = true;
                    this.ShowMainform();
                    this.TopMost = false;
                    this.CheckVersion();
                });
            }
            else if (windowsMessage == (int)ExchangeMode.NOTIFACTION_MODE)
            {
                NotifactionMode m = NotifactionMode.GetNotifactionMode(cds.Data);
                NotifacionHelper.ShowBGNoticationPop(m.GetDisTitle(), m.Body);
            }
            else if (windowsMessage == (int)ExchangeMode.APP_ABOUT)
            {
                ShowAppAbout();
            }
            else if (windowsMessage == (int)ExchangeMode.AGRENT_SET)
            {
                SetAgrent();
            }
            else if (windowsMessage == (int)ExchangeMode.SERVICE_START)
            {
                // Forwards SERVICE_START to the launcher window with isRun set to true.
                SendMessage((int)ExchangeMode.SERVICE_START, true);
            }
            else if (windowsMessage == (int)ExchangeMode.SERVICE_EXIT)
            {
                ExitApp();
            }
            base.DoCmd(cds);
        }

        private void StateContextUpdateResultHandler(object sender, UpdateResultEventArgs e)
        {
            NotifacionHelper.ShowBGNoticationPop("升级提示信息", e.UpdateResult);
        }

        /// <summary>
        /// Quick updates start downloading and switch the context to StopAppForUpdateHandler with
        /// no prompt; other updates open a modal CheckVersionForm on the UI thread. Both paths
        /// first pass the IsCanUpdate gate.
        /// </summary>
        private void StateContextDownCheckFinishHandler(object sender, EventArgs e)
        {
            var version = StateContext.SystemLoadVersion;
            bool isQuickUpdate = version.GetIsQuickUpdate();
            if (!IsCanUpdate()) return;
            if (isQuickUpdate)
            {
                StateContext.RiseStartDownUpdateFileEvent();
                StateContext.SetStateHandler(new StopAppForUpdateHandler());
            }
            else
            {
                InvokeHelper.InvokeAction(this, () =>
                {
                    // IsCanUpdate is passed in so the dialog can run the same gate again.
                    var checkForm = new CheckVersionForm(StateContext, IsCanUpdate);
                    checkForm.ShowDialog();
                });
            }
        }

        /// <summary>
        /// On refusal it clears StateContext.IsBusy so the busy guard in CheckVersion does not stay
        /// blocked. Example: the callback returns a non-empty reason, which is logged, IsBusy
        /// becomes false and the result is false.
        /// </summary>
        private bool IsCanUpdate()
        {
            if (CheckIsCanStartUpdate != null)
            {
                var msg = CheckIsCanStartUpdate();
                if (string.IsNullOrEmpty(msg)) return true;
                else
                {
                    StateContext.IsBusy = false;
                    LogManager.GetCurrentClassLogger().Info(msg);

                    return false;

                }
            }
            else return true;
        }

        private void StateContextSetUpFinishHandler(object sender, SetUpFinish e)
        {
        }

        private void DownloaderForm_Shown(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            pictureBox1.Visible = true;
            SoftNameLb.Visible = true;
            logger = LogManager.GetCurrentClassLogger();
            // Reads _sePublishFileVs, so at runtime the form must come from the two-argument
            // constructor.
            logger.Info("启动" + Text + "," + _sePublishFileVs.AppVesion);
            // An empty RunCmd launches the main program; otherwise the formMsgProtocol held by the
            // base class is handled as if it had just arrived.
            if (string.IsNullOrEmpty(RunCmd))
            {
                RunCszsMainForm.RunMainFom();
            }
            else
            {
                DoCmd(formMsgProtocol);
            }
            // Handlers are attached before Start is queued, so they are in place when the state
            // machine runs.
            StateContext.SetUpFinishHandler += StateContextSetUpFinishHandler;
            StateContext.DownCheckFinishHandler += StateContextDownCheckFinishHandler;
            StateContext.UpdateResultHandler += StateContextUpdateResultHandler;
            // Start runs on a pool thread so the Shown handler returns and the UI stays
            // responsive. An exception is logged on that thread.
            ThreadPool.QueueUserWorkItem(a =>
            {
                try
                {                    
                    StateContext.Start();
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Error("启动更新异常" + ex.ToString());
                }
            });

        }

        private void DownloaderForm_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Finds the launcher window by its title, and zeroes the handle when the launcher process
        /// is not running. The process name is the exe name with its last four characters removed,
        /// e.g. "Launcher.exe" gives "Launcher".
        /// </summary>
        public static void SendMessage(int msgType, bool isRun)
        {
            IntPtr windHanle = ProcesFormMsgHelper.FindWindow(null, UpdateParamConfig.CszsWindowsTitile);

            bool isRunHy = ProcessHelper.ProcessIsRunning(UpdateParamConfig.CszsLauncherExeName.Substring(0, UpdateParamConfig.CszsLauncherExeName.Length - 4));
            if (!isRunHy)
            {
                windHanle = IntPtr.Zero;
            }
            ProcesFormMsgHelper.SendMessage(new SellaVia.Common.Util.Mode.FormMsgProtocol { Cmd = msgType.ToIntPtr() }, isRun, UpdateParamConfig.CszsLauncherFilePath, windHanle);
        }

        public void ExitApp()
        {
            // Setting the flag first lets FormClosing accept the close; Environment.Exit then
            // terminates the process with code 0.
            _isUserClose = true;
            Environment.Exit(0);
            this.Close();
        }

        private void DownloaderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit, Windows shutdown or ExitApp really close the form; any other close
            // is cancelled and the window is only hidden, leaving the app in the tray.
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown || _isUserClose)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
                this.Visible = false;
            }
        }


        private void CheckVerionBtn_Click(object sender, EventArgs e)
        {
            CheckVersion();
        }

        public void ShowAppAbout()
        {
            try
            {
                // Versions already loaded by the state context are preferred; otherwise the
                // current versions are read from its publish config. The dialog is reused unless
                // it has been disposed, and any exception is logged and shown as a warning box.
                if (StateContext.SystemLoadVersion != null)
                {
                    if (queryAppVersionForm == null || queryAppVersionForm.IsDisposed)
                    {
                        queryAppVersionForm = new QueryAppVersionForm(StateContext.SystemLoadVersion);
                    }
                    queryAppVersionForm.Show();
                }
                else
                {
                    var verios = AutoUpdateHelper.LoadNowAppVersions(StateContext.publishAppConfig);
                    if (queryAppVersionForm == null || queryAppVersionForm.IsDisposed)
                    {
                        queryAppVersionForm = new QueryAppVersionForm(verios);
                    }
                    queryAppVersionForm.Show();
                }
            }
            catch (Exception ex)
            {
                var msg = "显示关于异常" + ex.ToString();
                LogManager.GetCurrentClassLogger().Warn(msg);
                NotifacionHelper.SellaViaMessageWarningBox(this, msg);
            }
        }

        /// <summary>
        /// Volatile because the flag is read on the UI thread and cleared inside the callback
        /// marshalled back from the background action; it blocks overlapping checks.
        /// </summary>
        private volatile bool isCheckVersionNow = false;

        public void CheckVersion()
        {
            // Skips the check while one is already running or the state machine is busy.
            if (isCheckVersionNow || StateContext.IsBusy)
            {
                LogManager.GetCurrentClassLogger().Info("正在获取版本信息或程序正在处理中...\r\n");
                return;
            }
            isCheckVersionNow = true;
            richTextBox.Text = "正在获取版本信息...\r\n";
            // DoActionWithOpaqueLayer covers CheckPanel with the message while the action runs;
            // the action downloads version files into CheckVersionFolder using the context's FTP
            // settings.
            DoActionWithOpaqueLayer(CheckPanel, new Action(() =>
            {
                var result = AutoUpdateHelper.DownUpdateVersionFile(StateContext.IP, StateContext.Port, StateContext.UserName,
                    StateContext.Password, StateContext.UsePassive, StateContext.NeedDownApps, StateContext.FtpBaseUrl, UpdateParamConfig.CheckVersionFolder);
                // An empty result means success; any other text is the error message.
                if (!string.IsNullOrEmpty(result))
                {
                    LogManager.GetCurrentClassLogger().Info("获取版本失败：" + result);
                }
                // The result is handled on the UI thread.
                InvokeHelper.InvokeAction(this, () =>
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        string needDownMsg = "";
                        var needCheckSys = AutoUpdateHelper.LoadDownSysVersion(StateContext.NeedDownApps, UpdateParamConfig.CheckVersionFolder, ref needDownMsg);
                        // Versions are compared against NeedUpdateApps only when the files for
                        // every needed app have arrived.
                        if (AutoUpdateHelper.CheckIsDownFinish(needCheckSys, StateContext.NeedDownApps))
                        {
                            SystemLoadVersionWarper versionSys = AutoUpdateHelper.LoadDoUpdateVersions(needCheckSys, StateContext.NeedUpdateApps);
                            // Zero new versions only logs the current version; otherwise the state
                            // machine is restarted on a pool thread unless it became busy in the
                            // meantime.
                            if (versionSys.AllSysNewVesions.Count == 0)
                            {
                                logger.Info(versionSys.GetNowVersion());
                            }
                            else
                            {
                                ThreadPool.QueueUserWorkItem(b =>
                                {
                                    if (!StateContext.IsBusy)
                                    {
                                        LogManager.GetCurrentClassLogger().Info("有新版本，开始获取更新信息：" + result);
                                        try
                                        {
                                            StateContext.Start();
                                        }
                                        catch (Exception ex)
                                        {
                                            LogManager.GetCurrentClassLogger().Error("启动更新异常" + ex.ToString());
                                        }
                                    }
                                });
                            }
                        }
                    }
                    else
                    {
                        NotifacionHelper.ShowBGNoticationPop("获取版本提示信息", "获取版本信息失败！" + result);
                    }
                    // Cleared on both success and failure, so the next check can run.
                    isCheckVersionNow = false;
                });

            }), "正在获取版本信息......", new List<Control>());
        }


        private QueryAppVersionForm queryAppVersionForm = null;


        public void ShowDownListForm()
        {
            // A live list form is shown again, so only one instance exists; a disposed one is
            // replaced by a new form bound to StateContext.
            if (downManageForm != null && !downManageForm.IsDisposed)
            {
                downManageForm.Show();
            }
            else
            {
                try
                {
                    // Exceptions from closing the old form are ignored.
                    if (downManageForm != null) downManageForm.Close();
                }
                catch (Exception ex)
                {
                }
                downManageForm = new DownManageForm(StateContext);
                downManageForm.Show();
            }
        }

        public void SetAgrent()
        {
            // Auto-exit of the tray is switched off while the modal dialog is open, and the
            // previous value is restored afterwards. Example: true becomes false during the
            // dialog, then true again.
            bool isExitTray = UpdateParamConfig.IsAutoExitTray;
            UpdateParamConfig.IsAutoExitTray = false;
            AgrentSetForm from = new AgrentSetForm();
            from.ShowDialog();
            from.Dispose();
            UpdateParamConfig.IsAutoExitTray = isExitTray;
        }

        private DownManageForm downManageForm;

        private void downListBtn_Click(object sender, EventArgs e)
        {
            ShowDownListForm();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

    }
}
