/*
 * Runs the updater as a state machine of handlers sharing this context. LoadSeting picks, from the
 * app configs, those this updater must update, auto-start and stop, and reads the running versions
 * of the apps to update. Start chooses the first handler. When the saved state file shows step 70,
 * it reloads the downloaded versions, raises StartUpdateHandler, runs the stop-apps handler and
 * then the apply-files handler. Any other saved step, or no saved state, begins again at the
 * version check. SetStateHandler records and saves each step, then runs the handler at once, so a
 * handler that calls it from Handle nests the next step on the call stack.
 */
using System;
using System.Collections.Generic;
using SellaVia.CommonApp.UpdateApp.StateHandler;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Cszs.UpdateCore;
using SellaVia.Common.UpdateCore.Helper;
using NLog;

namespace SellaVia.CommonApp.UpdateApp
{
    public class UpdaterStateContext : BaseStateContent
    {
        /// <summary>
        /// Volatile, so a value written on one thread is read fresh on another; Start sets it true
        /// again.
        /// </summary>
        public volatile bool IsBusy = true;

        private AbstractStateHandler currentStateHandler;
        /// <summary>
        /// Stays null until Start runs, and SetStateHandler logs through it, so handlers can only
        /// be set after Start.
        /// </summary>
        public Logger Logger = null;

        public event EventHandler<IsFinishSetUpTaskEvent> SetUpFinishHandler;
        public event EventHandler StartUpdateHandler;

        public UpdaterStateContext(List<string> addressCodes, PublishFileVs sePublishFileVs)
        {
            sysFileVersion = sePublishFileVs;
            AddressCodes = addressCodes;
            LoadSeting(AddressCodes);
        }
        /// <summary>
        /// Same as the other constructor, but with an empty address code list.
        /// </summary>
        public UpdaterStateContext(PublishFileVs sePublishFileVs)
        {
            sysFileVersion = sePublishFileVs;
            AddressCodes = new List<string>();
            LoadSeting(AddressCodes);
        }

        public void LoadSeting(List<string> addressCodes)
        {
            var appConfig = PublishAppConfig.LoadAllAppConfigByAddressCode(addressCodes, true);

            IsDebugMode = appConfig.IsDeubug;
            var allAppConfig = appConfig.UpdateAppConfigs;


            // Each list keeps the configs that name this updater's exe as host for that role
            // (update, run, stop); the update list also requires IsNeedDoUpdate.
            NeedUpdateApps = allAppConfig.FindAll(p => p.UpdateHostName == UpdateParamConfig.CszsUpdateExeName && p.IsNeedDoUpdate);
            AutoStartApp = allAppConfig.FindAll(p => p.RunHostName == UpdateParamConfig.CszsUpdateExeName);
            StopApps = allAppConfig.FindAll(p => p.StopHostName == UpdateParamConfig.CszsUpdateExeName);

            // Versions now running are read only for the apps marked for update.
            CurrentAllRunVersionDic = AutoUpdateHelper.GetCurrentAllRunVersion(NeedUpdateApps);
        }


        /// <summary>
        /// 系统开始启动
        /// </summary>
        public void Start()
        {
            IsBusy = true;
            // Reloads the configs so each Start sees current settings rather than the
            // constructor's snapshot.
            LoadSeting(AddressCodes);
              Logger = LogManager.GetCurrentClassLogger();
            DoStateMode = UpdateDoStateMode.LoadState(UpdateParamConfig.UpdaterStateFilePath);
            // Step 70 means the files were fully downloaded in an earlier run, so the run resumes
            // at applying them instead of checking and downloading again.
            if (DoStateMode != null && DoStateMode.BaseStateStep.StateStepId == 70)//上次文件已经下载完成，并自动进入更新状态,
            {
               
               string msg = "" ;
                DownFinishSysVersion= AutoUpdateHelper.LoadDownSysVersion(this.NeedUpdateApps, UpdateParamConfig.DownDir, ref msg);
                SystemLoadVersion = AutoUpdateHelper.LoadDoUpdateVersions(this.DownFinishSysVersion, this.NeedUpdateApps);
                this.RaiseStartUpdateEvent();
                // Because SetStateHandler runs the handler synchronously, the stop-apps step
                // finishes before the apply-files handler is set below.
                SetStateHandler(new StopAppForUpdateHandler());
                Logger.Info("恢复中断："+DoStateMode.BaseStateStep.StateHandlerClassType+","+ DoStateMode.BaseStateStep.StateStepId);
                AbstractStateHandler handler = null;

                if (DoStateMode.BaseStateStep.StateStepId == 70)
                {

                    handler = new ApplyUpDateFilesHandler();
                    SetStateHandler(handler);
                }
            }
            else
            {
                if (DoStateMode == null)
                {
                    // With no saved state a fresh one is made; a saved state at any step other
                    // than 70 also restarts from the version check.
                    DoStateMode = new UpdateDoStateMode();
                }
                SetStateHandler(new CheckDownSysFileVersionHandler());
            }
        }

        public void SendFinishEvent(IsFinishSetUpTaskEvent isFinishSetUpTaskEvent)
        {
            if (SetUpFinishHandler != null)
            {
                // Raised only when someone subscribes; the event arguments say whether the window
                // may close.
                SetUpFinishHandler(this, isFinishSetUpTaskEvent);
            }
        }

        public void RaiseStartUpdateEvent()
        {
            if (StartUpdateHandler != null)
            {
                // Raised with null event arguments, so listeners must not read them.
                this.StartUpdateHandler(this, null);
            }
        }


        /// <summary>
        ///  状态多态改变
        /// </summary>
        /// <param name="handler"></param>
        public void SetStateHandler(AbstractStateHandler handler)
        {
            Logger.Debug("正在处理：" + handler.StateHandlerClassType);
            // The step is recorded and the state file saved before the handler runs, so a run cut
            // short inside a handler leaves that step on disk for Start to find.
            DoStateMode.StepStateHandler(handler);
            currentStateHandler = handler;
            RiseStateChange();
            
            DoStateMode.SaveState(UpdateParamConfig.UpdaterStateFilePath);
            this.Request();
        }

        public void Request()
        {
          
            // Runs the current handler on the caller's thread, with this context passed in.
            currentStateHandler.Handle(this);
            
            
        }
    }
}
