/*
 * Performs the rollback step. It asks AutoUpdateHelper to restore the versions listed in
 * DoUpdateVersions, raises a result event marked true, and hands over to RunAppHandler with the
 * rollback flag set, which makes that handler show the rollback notice.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.NetSocket.Util.DotNetFtpLib;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using NLog;
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Cszs.UpdateCore;
namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 回滚
    /// </summary>
    public class RollBackHandler : AbstractStateHandler
    {
        public RollBackHandler() {
            this.StateHandlerClassType = this.GetType().FullName;
            this.StateStepId = 80;
            this.StepName = "回滚旧版本";
        }
        
        /// <summary>
        /// 回滚旧版本
        /// </summary>
        /// <param name="downStateContext"></param>
        public override void Handle(DownloaderStateContext downStateContext)
        {
            AutoUpdateHelper.RollBack(downStateContext.SystemLoadVersion.DoUpdateVersions);
            downStateContext.Logger.Info("回滚旧版本成功");
            downStateContext.RaiseUpdateResultHandler(new UpdateResultEventArgs(true, "回滚旧版本成功"));
            // Setting isRollback to true also stops RunAppHandler from relaunching apps in its
            // version-count branch.
            downStateContext.SetStateHandler(new RunAppHandler(false,true));
        }
    }
}
