/*
 * Step 80 restores the backed-up files for the versions being applied, then reports success. It
 * moves to RunMainAppHandler with the rollback flag set, which shows the rollback message and
 * restarts the apps.
 */
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.Cszs.UpdateCore;
namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
  public class RollBackHandler : AbstractStateHandler
  {
	public RollBackHandler()
	  : base()
	{
	  StateHandlerClassType = GetType().FullName;
	  StateStepId = 80;
	  StepName = "回滚旧版本";
	}

	public override void Handle(UpdaterStateContext updaterContext)
	{
	  AutoUpdateHelper.RollBack(updaterContext.SystemLoadVersion.DoUpdateVersions);
	  updaterContext.Logger.Info("回滚旧版本成功");
	  updaterContext.RaiseUpdateResultHandler(new UpdateResultEventArgs(true, "回滚旧版本成功"));
	  updaterContext.SetStateHandler(new RunMainAppHandler(true, true, false, false));
	}
  }
}
