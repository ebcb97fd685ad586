/*
 * Step 90 ends an updater run. It waits four seconds, sets the context's busy flag and sends the
 * finish event. It shows the rollback message if asked, restarts the auto-start apps, and exits
 * the process when requested unless debug mode is on.
 */
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.Cszs.UpdateCore;
using SellaVia.GDISkin.Helper;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
  public class RunMainAppHandler : AbstractStateHandler
  {
	private bool isExitApplication = false;

	private bool _isRollBack = false;

	private bool _isBusy = false;

	/// <summary>
	/// _isUpdate is the only flag that decides the second argument passed to RunApps.
	/// </summary>
	private bool _isUpdate = false;

	public RunMainAppHandler(bool isExitApplication, bool isRollBack, bool isBusy, bool isUpdate)
	  : base()
	{
	  StateHandlerClassType = GetType().FullName;
	  StateStepId = 90;
	  StepName = "空闲";
	  this.isExitApplication = isExitApplication;
	  _isRollBack = isRollBack;
	  _isUpdate = isUpdate;
	  _isBusy = isBusy;
	}

	public override void Handle(UpdaterStateContext updaterContext)
	{
	  // The fixed 4000 ms pause comes before any state change or event.
	  Thread.Sleep(4000);
	  updaterContext.IsBusy = _isBusy;
	  updaterContext.SendFinishEvent(new IsFinishSetUpTaskEvent(isExitApplication));
	  if (_isRollBack)
	  {
		NotifacionHelper.SellaViaMessageBox("升级发生意外，回滚回旧版本，建议你将程序目录" + Directory.GetParent(Application.StartupPath).FullName + "加入到杀毒软件，安全卫士，电脑管家信任目录后，退出程序，后再启动完成最新版本的更新！");
	  }
	  // Both branches differ only in the RunApps argument. A rollback without an update passes
	  // false, exactly as the else branch does.
	  if (_isRollBack || _isUpdate)
	  {
		AutoUpdateHelper.RunApps(updaterContext.AutoStartApp, _isUpdate);
		// In debug mode the process keeps running even when exit was requested.
		if (isExitApplication && !BaseStateContent.IsDebugMode)
		{
		  Environment.Exit(0);
		}
	  }
	  else
	  {
		AutoUpdateHelper.RunApps(updaterContext.AutoStartApp, false);
		if (isExitApplication && !BaseStateContent.IsDebugMode)
		{
		  Environment.Exit(0);
		}
	  }
	}
  }
}
