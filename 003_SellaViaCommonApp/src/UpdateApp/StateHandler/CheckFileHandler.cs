/*
 * Step 40 verifies the downloaded files and then checks the update size. Either failure ends in
 * RunMainAppHandler without updating. On success it raises the start-update event and moves on to
 * stopping the apps.
 */
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.GDISkin.Helper;
namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
  public class CheckFileHandler : AbstractStateHandler
  {
	public CheckFileHandler()
	  : base()
	{
	  StateHandlerClassType = GetType().FullName;
	  StateStepId = 40;
	  StepName = "校验下载文件";
	}

	public override void Handle(UpdaterStateContext updaterContext)
	{
	  string text = "";
	  if (!AutoUpdateHelper.UpdateCheckFile(updaterContext.SystemLoadVersion.DoUpdateVersions))
	  {
		updaterContext.Logger.Info("...");
		updaterContext.SetStateHandler(new RunMainAppHandler(true, false, false, false));
	  }
	  else if (!AutoUpdateHelper.CheckUpdateSize(updaterContext.SystemLoadVersion.DoUpdateVersions, ref text))
	  {
		updaterContext.Logger.Info(text);
		NotifacionHelper.SellaViaMessageWarningBox(text);
		updaterContext.SetStateHandler(new RunMainAppHandler(true, false, false, false));
	  }
	  else
	  {
		updaterContext.Logger.Info("完成所有升级文件下载，验证文件通过,开始升级");
		updaterContext.RaiseStartUpdateEvent();
		updaterContext.SetStateHandler(new StopAppForUpdateHandler());
	  }
	}
  }
}
