/*
 * Ends an update cycle. It sets the context's busy flag, may relaunch the auto-start apps with a
 * fixed argument string, shows a notice after a rollback, and schedules a possible process exit.
 * Whether apps are relaunched depends on the saved updater state file and on whether fewer
 * versions were applied than were found.
 */
using SellaVia.Common.UpdateCore.Core;
using System;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.NetSocket.Util.DotNetFtpLib;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using NLog;
using SellaVia.Common.Util.CreateHelper;
using System.Threading;
using SellaVia.Cszs.UpdateCore;
using SellaVia.CommonApp.TrayApp.UI;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 运行应用
    /// </summary>
    public class RunAppHandler : AbstractStateHandler
    {
        private bool _isBusy = false;
        private bool _isRollback = false;
        /// <summary>
        /// isBusy is copied onto the context in Handle. isRollback decides whether the notice is
        /// shown and blocks the version-count relaunch.
        /// </summary>
        public RunAppHandler(bool isBusy, bool isRollback) {
            this.StateHandlerClassType = this.GetType().FullName;
            this.StateStepId = 90;
            this.StepName = "空闲";
            this._isBusy = isBusy;
            this._isRollback = isRollback;
        }
       
        /// <summary>
        /// 启动应用
        /// </summary>
        /// <param name="downStateContext"></param>
        public override void Handle(DownloaderStateContext downStateContext)
        {
            //启动程序

            downStateContext.IsBusy = _isBusy;//回滚时，如果要退出，可以退出
            // The saved state is reloaded from disk each time; a null result skips the step-70
            // branch.
            UpdateDoStateMode updateDoStateMode = UpdateDoStateMode.LoadState(UpdateParamConfig.UpdaterStateFilePath);
            downStateContext.Logger.Info("加载UpdateDoStateMode文件....");
            //回滚后启动
            if (updateDoStateMode != null && updateDoStateMode.BaseStateStep.StateStepId == 70)
            {
                foreach (UpdateAppConfigMode tempApp in downStateContext.AutoStartApp)
                {
                    // This test repeats the outer condition, so every auto-start app gets the
                    // argument.
                    if (updateDoStateMode.BaseStateStep.StateStepId == 70)
                    {
                        tempApp.Arguments = "7B22436D64223A7B2276616C7565223A3130347D2C22446174614C656E223A302C2244617461223A6E756C6C7D";
                    }
                }
                AutoUpdateHelper.RunApps(downStateContext.AutoStartApp, false);
            }
            else if (downStateContext.SystemLoadVersion != null && downStateContext.SystemLoadVersion.AllSysNewVesions.Count > downStateContext.SystemLoadVersion.DoUpdateVersions.Count)
            {

                // This branch is reached when more new versions exist than were applied, for
                // example 3 found and 1 applied; with equal counts nothing is launched.
                if (!_isRollback)
                {
                    foreach (UpdateAppConfigMode tempApp in downStateContext.AutoStartApp)
                    {
                        tempApp.Arguments = "7B22436D64223A7B2276616C7565223A3130347D2C22446174614C656E223A302C2244617461223A6E756C6C7D";
                    }
                    AutoUpdateHelper.RunApps(downStateContext.AutoStartApp, false);
                }
            }

            if (_isRollback)
            {
                NotifacionHelper.SellaViaMessageBox("升级发生意外，回滚回旧版本，建议你将程序目录" + Directory.GetParent(Application.StartupPath).FullName + "加入到杀毒软件，安全卫士，电脑管家信任目录后，退出程序，后再启动完成最新版本的更新！");
            }


            // After 15 seconds on a pool thread, the process exits with code 0 only if
            // IsAutoExitTray is set and IsBusy is false at that moment, so anything that sets
            // IsBusy in the meantime keeps the tray running.
            ThreadPool.QueueUserWorkItem((a) =>
            {
                Thread.Sleep(15000);
                if (UpdateParamConfig.IsAutoExitTray)
                {
                    if (!downStateContext.IsBusy)
                    {
                        Environment.Exit(0);
                    }
                }
            });
        }
    }
}
