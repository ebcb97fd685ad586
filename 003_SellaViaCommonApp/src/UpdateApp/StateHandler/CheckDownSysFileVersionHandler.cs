/*
 * Step 20 loads the downloaded version info for the apps that need updating. It moves to
 * CheckFileHandler only when the downloads are complete and at least one version needs applying.
 * Otherwise it goes to RunMainAppHandler with no rollback or update.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
  public class CheckDownSysFileVersionHandler : AbstractStateHandler
  {
	public CheckDownSysFileVersionHandler()
	  : base()
	{
	  StateHandlerClassType = GetType().FullName;
	  StateStepId = 20;
	  StepName = "验证版本信息";
	}

	public override void Handle(UpdaterStateContext updaterContext)
	{
	  string text = "";
	  // text is passed by reference, and its returned value is not used here.
	  updaterContext.DownFinishSysVersion = AutoUpdateHelper.LoadDownSysVersion(updaterContext.NeedUpdateApps, UpdateParamConfig.DownDir, ref text);
	  if (!AutoUpdateHelper.UpdateIsDownFinish(updaterContext.DownFinishSysVersion, updaterContext.NeedUpdateApps))
	  {
		updaterContext.SetStateHandler(new RunMainAppHandler(true, false, false, false));
	  }
	  else
	  {
		updaterContext.SystemLoadVersion = AutoUpdateHelper.LoadDoUpdateVersions(updaterContext.DownFinishSysVersion, updaterContext.NeedUpdateApps);
		// A count of zero means the downloaded versions are already in use, so nothing is applied.
		if (updaterContext.SystemLoadVersion.DoUpdateVersions.Count > 0)
		{
		  updaterContext.DoStateMode.SysFileVersions = updaterContext.SystemLoadVersion.DoUpdateVersions;
		  updaterContext.SetStateHandler(new CheckFileHandler());
		}
		else
		{
		  updaterContext.DoStateMode.SysFileVersions = null;
		  updaterContext.SetStateHandler(new RunMainAppHandler(true, false, false, false));
		  updaterContext.Logger.Info("当前使用的是新版本");
		}
	  }
	}
  }
}
