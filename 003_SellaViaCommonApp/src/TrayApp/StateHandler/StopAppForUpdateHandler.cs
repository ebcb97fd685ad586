/*
 * Stops the listed apps before an update. If StopApps reports success the flow moves to
 * BuckUpSourceFileHandler, otherwise to RunAppHandler with neither the busy nor the rollback flag
 * set.
 */
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.Cszs.UpdateCore;
namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 停止程序进程
    /// </summary>
    public class StopAppForUpdateHandler : AbstractStateHandler
    {
        /// <summary>
        /// The step id is 0, and StepName is left unset here.
        /// </summary>
        public StopAppForUpdateHandler() {
            this.StateHandlerClassType = this.GetType().FullName;
            this.StateStepId = 0;
        }
        /// <summary>
        /// 停止程序进程
        /// </summary>
        /// <param name="downStateContext"></param>
        public override void Handle(DownloaderStateContext downStateContext)
        {
            //停止程序
            if (AutoUpdateHelper.StopApps(downStateContext.StopApps))
            {
                downStateContext.SetStateHandler(new BuckUpSourceFileHandler());
            }
            else
            {
                downStateContext.SetStateHandler(new RunAppHandler(false,false));
            }
        }
    }
}
