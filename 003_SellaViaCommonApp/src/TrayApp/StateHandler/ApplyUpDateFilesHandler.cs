/*
 * Step 70 copies the downloaded update files into place once none of them is held open, then moves
 * on to starting the app. An exception during this work switches the chain to rollback. While a
 * file is open, the user is told which one and can retry the check. Cancel ends the whole process
 * with exit code 0.
 */
using System;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.Cszs.UpdateCore;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Common.UpdateCore.Core;
using System.Windows.Forms;
using System.Diagnostics;
using SellaVia.CommonApp.TrayApp;

namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    public class ApplyUpDateFilesHandler : AbstractStateHandler
    {
        public ApplyUpDateFilesHandler()
        {
            StateHandlerClassType = GetType().FullName;
            StateStepId = 70;
            StepName = "更新文件";
        }

        public override void Handle(DownloaderStateContext downStateContext)
        {
            try
            {
                string path = "";
                // Loops until CheckIsCanApplyUpDateFile returns an empty path, meaning no file in
                // the update set is in use. Each round reports the blocked path before asking the
                // user.
                while (true)
                {
                    path = AutoUpdateHelper.CheckIsCanApplyUpDateFile(downStateContext.SystemLoadVersion.DoUpdateVersions);
                    if (string.IsNullOrEmpty(path) == false)
                    {
                        string msg = "无法升级!有文件被打开:\r\n" + path + "\r\n建议你关闭该文件，浏览器，注销重启操作系统后再试，点取消将关闭当前程序！";
                        downStateContext.RaiseUpdateResultHandler(new UpdateResultEventArgs(false, msg));

                        DialogResult rzt = NotifacionHelper.SellaViaMessageBox(msg, "升级提示", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information);
                        if (rzt != DialogResult.Retry)
                        {
                            // The process ends here with the saved state still at step 70, so the
                            // next Start resumes at this apply step.
                            Environment.Exit(0);
                        }
                        else
                        {
                            // Retry goes back to the check; the app is launched only after the apply.
                            continue;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                AutoUpdateHelper.ApplyUpDateFile(downStateContext.SystemLoadVersion.DoUpdateVersions);
                downStateContext.Logger.Info(downStateContext.SystemLoadVersion.GetUpdateVersion());
                // The success result carries the same version text that was just logged.
                downStateContext.RaiseUpdateResultHandler(new UpdateResultEventArgs(true, downStateContext.SystemLoadVersion.GetUpdateVersion()));
                downStateContext.SetStateHandler(new RunAppHandler(false, false));

            }
            catch (Exception ex)
            {
                // The failure message shown to the user includes only the exception message; the
                // full exception goes to the debug log.
                downStateContext.RaiseUpdateResultHandler(new UpdateResultEventArgs(false, "升级出现问题，即将回滚回老版本，请等待" + ex.Message));
                downStateContext.Logger.Debug("升级出现问题，需要回滚回老版本" + ex.ToString());
                // RollBackHandler restores the old version after a failed apply, then RunAppHandler
                // shows the rollback message.
                downStateContext.SetStateHandler(new RollBackHandler());
            }
        }
    }
}
