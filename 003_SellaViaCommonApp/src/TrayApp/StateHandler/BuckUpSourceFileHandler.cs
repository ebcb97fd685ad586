using SellaVia.Common.UpdateCore.CoreUpdateMode;
using SellaVia.Common.UpdateCore.Helper;

namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 备份文件
    /// </summary>
    public class BuckUpSourceFileHandler : AbstractStateHandler
    {
        public BuckUpSourceFileHandler()
        {
            this.StateHandlerClassType = GetType().FullName;
            StateStepId = 60;
            StepName = "备份文件";
        }

        public override void Handle(DownloaderStateContext downStateContext)
        {
            // Step 60 backs up the app folders the update replaces, then routes to the apply step,
            // or to running the app when nothing needs updating.
            if (downStateContext.SystemLoadVersion.DoUpdateVersions.Count > 0)
            {
                AutoUpdateHelper.BuckUp(downStateContext.SystemLoadVersion.DoUpdateVersions);
                downStateContext.SetStateHandler(new ApplyUpDateFilesHandler());
            }
            else
            {
                //"无可升级文件！"
                downStateContext.SetStateHandler(new RunAppHandler(false, false)); ;
            }

        }
    }



}
