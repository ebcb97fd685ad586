/*
 * Step 50 runs an optional stop batch file for each app, then calls StopApps. If that succeeds it
 * moves to the backup step. If not, it goes to RunMainAppHandler and no update is applied.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
using System.IO;
using System.Windows.Forms;
namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
  public class StopAppForUpdateHandler : AbstractStateHandler
  {
	public StopAppForUpdateHandler()
	  : base()
	{
	  StateHandlerClassType = GetType().FullName;
	  StateStepId = 50;
	  StepName = "关闭程序";
	}

	public override void Handle(UpdaterStateContext updaterContext)
	{
	  foreach (UpdateAppConfigMode stopApp in updaterContext.StopApps)
	  {
		string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(stopApp.FilePath);
		// The batch path comes from the app's file name: a FilePath ending in Main.exe gives
		// SystemFolder\Main.bat under the startup folder.
		string text = Application.StartupPath + "\\SystemFolder\\" + fileNameWithoutExtension + ".bat";
		// Errors from starting a batch file are swallowed, so one failing script does not stop the
		// others or the StopApps call.
		try
		{
		  if (File.Exists(text))
		  {
			ProcessHelper.StartExtApp(text);
		  }
		}
		catch
		{
		}
	  }
	  if (AutoUpdateHelper.StopApps(updaterContext.StopApps))
	  {
		updaterContext.SetStateHandler(new BuckUpSourceFileHandler());
	  }
	  else
	  {
		updaterContext.SetStateHandler(new RunMainAppHandler(true, false, false, false));
	  }
	}
  }
}
