/*
 * Step 40 checks the downloaded update files and their size needs before the update goes ahead.
 * Incomplete files send the chain back to download. A failed size check shows its message and runs
 * the app. A pass raises DownCheckFinishHandler on a pool thread and sets no further step.
 */
using SellaVia.Common.UpdateCore.Helper;
using System.Threading;
using SellaVia.GDISkin.Helper;

namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 升级文件检查
    /// </summary>
    public class CheckFileHandler : AbstractStateHandler
    {
        public CheckFileHandler()
        {
            StateHandlerClassType = GetType().FullName;
            StateStepId = 40;
            StepName = "校验下载文件";
        }

        public override void Handle(DownloaderStateContext downStateContext)
        {
            string errorMsg = "";
            if (AutoUpdateHelper.UpdateCheckFile(downStateContext.SystemLoadVersion.AllSysNewVesions) == false)
            {
                // RunAppHandler(true, false) runs in full here, before the 5 second wait and the
                // retry. It shares RetryCount with step 20, so re-downloads from both steps count
                // against the same limit of three.
                downStateContext.SetStateHandler(new RunAppHandler(true, false));
                downStateContext.Logger.Debug("识别到还有文件需要下载");
                //还存在未完全下载的升级文件，重新加载工作
                Thread.Sleep(5000);
                //升级文件下载
                if (++downStateContext.RetryCount > 3) downStateContext.SetStateHandler(new RunAppHandler(false, false));
                else downStateContext.SetStateHandler(new DownUpdateFilesHandler());
            }
            else if (AutoUpdateHelper.CheckUpdateSize(downStateContext.SystemLoadVersion.AllSysNewVesions, ref errorMsg) == false)
            {
                downStateContext.Logger.Info(errorMsg);
                NotifacionHelper.SellaViaMessageBox(errorMsg);
                downStateContext.SetStateHandler(new RunAppHandler(false, false));
            }
            else
            {
                downStateContext.Logger.Info("完成所有升级文件下载，验证文件通过");
                downStateContext.IsBusy = true;
                //开线程异步触发检测更新校验完成事件
                ThreadPool.QueueUserWorkItem(new WaitCallback((object b) =>
                {
                    downStateContext.DoDownCheckFinish();
                }));
            }
        }
    }
}
