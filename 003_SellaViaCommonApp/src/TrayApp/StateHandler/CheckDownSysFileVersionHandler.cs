/*
 * Step 20 reads the version files in the download folder and picks the next step. Incomplete files
 * send it back to download. New versions go on to file verification. Otherwise the app is started.
 */
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using NLog;
using SellaVia.Common.UpdateCore.Core;

namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 加载下载完成的升级文件
    /// </summary>
    public class CheckDownSysFileVersionHandler : AbstractStateHandler
    {
        public CheckDownSysFileVersionHandler()
        {
            StateHandlerClassType = GetType().FullName;
            StateStepId = 20;
            StepName = "验证版本信息";
        }
        public override void Handle(DownloaderStateContext downStateContext)
        {
            string errorMsg = "";
            downStateContext.DownFinishSysVersion = AutoUpdateHelper.LoadDownSysVersion(downStateContext.NeedDownApps, UpdateParamConfig.DownDir, ref errorMsg);
            // Incomplete downloads go back to the version download step. RetryCount reaches 1, 2
            // and 3 on re-downloads, and the fourth failure (4 > 3) gives up and runs the app.
            if (!AutoUpdateHelper.CheckIsDownFinish(downStateContext.DownFinishSysVersion, downStateContext.NeedDownApps))
            {
                if (++downStateContext.RetryCount > 3) downStateContext.SetStateHandler(new RunAppHandler(false, false));
                else downStateContext.SetStateHandler(new DownUpdateVersionFileHandler());

            }
            else
            {
                // Two update sets are built: allCanDoApps over every flagged app, and
                // SystemLoadVersion over tray-hosted apps only. When only other hosts have
                // updates, SysFileVersions keeps its earlier value.
                var allCanDoApps = AutoUpdateHelper.LoadDoUpdateVersions(downStateContext.DownFinishSysVersion, downStateContext.AllNeedUpdate);

                downStateContext.SystemLoadVersion = AutoUpdateHelper.LoadDoUpdateVersions(downStateContext.DownFinishSysVersion, downStateContext.NeedUpdateApps);
                if (downStateContext.SystemLoadVersion.DoUpdateVersions.Count > 0)
                {
                    downStateContext.DoStateMode.SysFileVersions = downStateContext.SystemLoadVersion.AllSysNewVesions;
                }
                else
                {
                    if (allCanDoApps.DoUpdateVersions.Count == 0)
                    {
                        LogManager.GetCurrentClassLogger().Info("未检测到新版本");
                        downStateContext.DoStateMode.SysFileVersions = null;
                    }
                }

                // Routing uses AllSysNewVesions, not DoUpdateVersions, so new versions with
                // nothing tray-hosted to apply still go through file verification.
                if (downStateContext.SystemLoadVersion.AllSysNewVesions.Count > 0)
                {
                    downStateContext.SetStateHandler(new CheckFileHandler());

                }
                else
                {
                    downStateContext.SetStateHandler(new RunAppHandler(false, false));
                }
            }
        }
    }
}
