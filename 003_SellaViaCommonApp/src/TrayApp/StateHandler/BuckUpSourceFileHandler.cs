using SellaVia.Common.UpdateCore.CoreUpdateMode;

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
            // Step 60 does no copying itself; it only routes to the apply step, or to running the
            // app when nothing needs updating.
            if (downStateContext.SystemLoadVersion.DoUpdateVersions.Count > 0)
            {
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
