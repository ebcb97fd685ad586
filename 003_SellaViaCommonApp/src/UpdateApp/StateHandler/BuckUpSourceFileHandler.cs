using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
  /// <summary>
  /// Step 60 backs up the app folders the update replaces, then hands off to applying the files.
  /// </summary>
  public class BuckUpSourceFileHandler : AbstractStateHandler
  {
	public BuckUpSourceFileHandler()
	  : base()
	{
	  StateHandlerClassType = GetType().FullName;
	  StateStepId = 60;
	  StepName = "备份文件";
	}

	public override void Handle(UpdaterStateContext updaterContext)
	{
	  AutoUpdateHelper.BuckUp(updaterContext.SystemLoadVersion.DoUpdateVersions);
	  updaterContext.SetStateHandler(new ApplyUpDateFilesHandler());
	}
  }
}
