using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
  /// <summary>
  /// Step 60 only hands off to applying the files; it copies nothing itself.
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
	  updaterContext.SetStateHandler(new ApplyUpDateFilesHandler());
	}
  }
}
