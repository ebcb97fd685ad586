/*
 * Runs the tray's update check as a chain of step handlers that all work on this shared context.
 * LoadSeting reads the app configs and splits them into lists by host and update flag. Start
 * reloads those lists and fills the FTP connection fields. It then reads the saved step state and
 * either resumes at the apply step (id 70) or begins with the version download. SetStateHandler
 * records and saves each step, then calls Request, which runs that handler at once. Handlers call
 * SetStateHandler themselves, so the chain runs nested inside Start under lockerHelper. Events
 * tell subscribers when downloading starts or stops, when checks finish and when the app may be
 * shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Cszs.UpdateCore;
using NLog;
using SellaVia.Common.UpdateCore.Helper;
using System.ComponentModel;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.Util;
using System.Net.NetworkInformation;
using SellaVia.CommonApp.TrayApp.ExtendHelper;
using SellaVia.CommonApp.TrayApp.StateHandler;

namespace SellaVia.CommonApp.TrayApp
{
    public class DownloaderStateContext : BaseStateContent
    {
        public volatile bool IsBusy = true;
        /// <summary>
        /// Start holds this lock for the whole nested handler chain, so a second Start waits until
        /// the first run's handlers return.
        /// </summary>
        public object lockerHelper = new object();

        public Logger Logger = null;
        public string IP = "";
        public int Port = 21;
        public string Password = "";
        public string UserName = "";
        public string FtpBaseUrl = "";
        public bool UsePassive = true;
        public bool IsLoadUpdateUrl = false;
        /// <summary>
        /// Handler last passed to SetStateHandler; Request dispatches to it.
        /// </summary>
        public StateHandler.AbstractStateHandler CurrentStateHandler;
        public PublishAppConfig publishAppConfig = null;
        /// <summary>
        /// After LoadSeting this is the same list object as the config's UpdateAppConfigs, not a
        /// copy.
        /// </summary>
        public List<UpdateAppConfigMode> NeedDownApps = new List<UpdateAppConfigMode>();

        public BindingList<PublishFileVs> DownPublishFiles = new BindingList<PublishFileVs>();
        public volatile bool IsCanShowMainApp = false;
        /// <summary>
        /// 本次检查中重新下载的次数（20→10、40→30），超过上限即停止，避免无限循环
        /// </summary>
        public int RetryCount = 0;

        /// <summary>
        /// Both constructors load settings at once, so the app lists exist before Start, which
        /// loads them again.
        /// </summary>
        public DownloaderStateContext(List<string> addressCodes, PublishFileVs sePublishFileVs)
        {
            sysFileVersion = sePublishFileVs;
            AddressCodes = addressCodes;
            LoadSeting(AddressCodes);
        }

        public DownloaderStateContext(PublishFileVs sePublishFileVs)
        {
            sysFileVersion = sePublishFileVs;
            AddressCodes = new List<string>();
            LoadSeting(AddressCodes);
        }

        /// <summary>
        /// 加载设置信息文件
        /// </summary>
        public void LoadSeting(List<string> addressCodes)
        {
            // The one-argument constructor passes an empty address code list here.
            publishAppConfig = PublishAppConfig.LoadAllAppConfigByAddressCode(addressCodes, true);
            BaseStateContent.IsDebugMode = publishAppConfig.IsDeubug;
            var allNeedApps = publishAppConfig.UpdateAppConfigs;
            foreach (var app in publishAppConfig.UpdateAppConfigs)
            {
                if (!string.IsNullOrEmpty(app.LogerDirName))
                {
                    // Log folders sit beside this program's folder: with startup path C:\App\Tray,
                    // an app's logs are in C:\App\{FolderName}\{LogerDirName}, pruned by
                    // LogerKeepMaxDay.
                    string logerDir = Directory.GetParent(Application.StartupPath).FullName + "\\" + app.FolderName + "\\" + app.LogerDirName;
                    AppLogClearHelper.ClearLogFile(logerDir, app.LogerKeepMaxDay);
                }
            }
            NeedDownApps = allNeedApps;
            // NeedUpdateApps keeps only flagged apps whose update is hosted by this tray exe.
            // AllNeedUpdate keeps every flagged app whatever its host.
            // CheckDownSysFileVersionHandler relies on this difference, because it applies only
            // NeedUpdateApps.
            NeedUpdateApps = allNeedApps.FindAll(p => p.UpdateHostName == UpdateParamConfig.CszsTrayExeName && p.IsNeedDoUpdate == true);
            AllNeedUpdate = allNeedApps.FindAll(p => p.IsNeedDoUpdate == true);

            AutoStartApp = allNeedApps.FindAll(p => p.RunHostName == UpdateParamConfig.CszsTrayExeName);
            StopApps = allNeedApps.FindAll(p => p.StopHostName == UpdateParamConfig.CszsTrayExeName);
            // Running versions are read only for the tray-hosted update set.
            CurrentAllRunVersionDic = AutoUpdateHelper.GetCurrentAllRunVersion(NeedUpdateApps);
        }

        /// <summary>
        /// 开始检查更新
        /// </summary>
        public bool Start()
        {
            lock (lockerHelper)
            {
                IsBusy = true;
                // The retry budget shared by the version check (step 20) and file check (step 40)
                // restarts with each Start.
                RetryCount = 0;
                LoadSeting(AddressCodes);

                // Connection fields are copied on every Start until GetAppUpdateUrl succeeds;
                // after that, later Starts keep the values already loaded.
                if (IsLoadUpdateUrl == false)
                {
                    IsLoadUpdateUrl = UpdateUrlHelper.GetAppUpdateUrl(publishAppConfig, UpdateParamConfig.AppCode);
                    IP = publishAppConfig.IP;
                    Port = publishAppConfig.Port;
                    Password = publishAppConfig.Password;
                    UserName = publishAppConfig.UserName;
                    UsePassive = publishAppConfig.UsePassive;

                    // Trailing separators are trimmed so later paths join with a single one:
                    // "/pub/" + "site/" gives "/pub/site". Only the separator kind found at the
                    // end is trimmed.
                    FtpBaseUrl = publishAppConfig.FtpBaseFolder + publishAppConfig.FtpSiteFolder;
                    if (FtpBaseUrl.EndsWith("/"))
                    {
                        FtpBaseUrl = FtpBaseUrl.TrimEnd("/".ToCharArray());
                    }
                    else if (FtpBaseUrl.EndsWith("\\"))
                    {
                        FtpBaseUrl = FtpBaseUrl.TrimEnd("\\".ToCharArray());
                    }
                }

                // Logger must be set before the first SetStateHandler call, which logs through it.
                Logger = LogManager.GetCurrentClassLogger();

                // The state file written by SetStateHandler at each step shows whether a previous
                // run stopped mid-update.
                DoStateMode = UpdateDoStateMode.LoadState(UpdateParamConfig.DownloadertateFilePath);
                #region 检查中断状态，从中断状态继续工作

                // Only step 70 (apply) resumes; any other saved step, or no state file, starts
                // over from the download step. Resuming rebuilds the update set from files already
                // in the download folder instead of downloading again.
                if (DoStateMode != null && DoStateMode.BaseStateStep.StateStepId == 70)//检查是否有中断文件
                {
                    string noDoFiles = "";
                    DownFinishSysVersion = AutoUpdateHelper.LoadDownSysVersion(NeedDownApps, UpdateParamConfig.DownDir, ref noDoFiles);
                    SystemLoadVersion = AutoUpdateHelper.LoadDoUpdateVersions(DownFinishSysVersion, NeedUpdateApps);
                    DoStateMode.SysFileVersions = SystemLoadVersion.DoUpdateVersions;

                    RiseStartDownUpdateFileEvent();
                    // StopAppForUpdateHandler runs to completion before the apply handler is set.
                    SetStateHandler(new StopAppForUpdateHandler());

                    Logger.Info("恢复中断：" + DoStateMode.BaseStateStep.StateHandlerClassType + "," + DoStateMode.BaseStateStep.StateStepId);
                    AbstractStateHandler handler = null;
                    if (DoStateMode.BaseStateStep.StateStepId == 70)
                    {
                        handler = new ApplyUpDateFilesHandler();
                        SetStateHandler(handler);
                        return false;
                    }
                }
                else//开始进行
                {
                    // A new state object is made only when no file was loaded; a loaded state from
                    // another step is reused and overwritten as the steps proceed.
                    if (DoStateMode == null)
                    {
                        DoStateMode = new UpdateDoStateMode();
                    }

                    SetStateHandler(new DownUpdateVersionFileHandler());

                }
                #endregion

                // Both paths return false; progress is reported through events and the saved
                // state, not through the result.
                return false;
            }
        }

        public void SetStateHandler(AbstractStateHandler handler)
        {
            Logger.Trace("正在处理：" + handler.StateHandlerClassType);
            DoStateMode.StepStateHandler(handler);
            CurrentStateHandler = handler;
            // Saving before Request means a crash inside the handler leaves this step as the last
            // saved one, and Start reads it on the next run.
            DoStateMode.SaveState(UpdateParamConfig.DownloadertateFilePath);
            RiseStateChange();
            // Request runs the handler synchronously, and handlers mostly call SetStateHandler
            // again, so this method returns only after the rest of the chain has run.
            Request();
            // This check runs after the RunAppHandler has finished. IsCanShowMainApp is set only
            // when SetUpFinishHandler has a subscriber.
            if ((handler is RunAppHandler))
            {
                if (SetUpFinishHandler != null)
                {
                    IsCanShowMainApp = true;
                    SetUpFinishHandler(this, new SetUpFinish(true));
                }
            }
        }

        #region 事件处理
        public event EventHandler<SetUpFinish> SetUpFinishHandler;
        /// <summary>
        /// 下载升级文件校验完成触发
        /// </summary>
        public event EventHandler DownCheckFinishHandler;

        /// <summary>
        /// 开始下载所有的升级文件
        /// </summary>
        public event EventHandler StartDownUpdateFileHandler;

        /// <summary>
        /// 结束所有的文件
        /// </summary>
        public event EventHandler StopDownUpdateFileHandler;

        /// <summary>
        /// These Rise methods and DoDownCheckFinish invoke their event with null event args and do
        /// nothing when there are no subscribers.
        /// </summary>
        public void RiseStopDownUpdateFileEvent()
        {
            if (StopDownUpdateFileHandler != null)
            {
                StopDownUpdateFileHandler(this, null);
            }
        }

        public void RiseStartDownUpdateFileEvent()
        {
            if (StartDownUpdateFileHandler != null)
            {
                StartDownUpdateFileHandler(this, null);
            }

        }

        public void DoDownCheckFinish()
        {
            if (DownCheckFinishHandler != null)
            {
                DownCheckFinishHandler(this, null);
            }
        }
        #endregion


        /// <summary>
        /// 客户端启动状态处理分发
        /// </summary>
        public void Request()
        {
            // CurrentStateHandler starts null, so this needs a prior SetStateHandler call.
            CurrentStateHandler.Handle(this);
        }
    }
}
