/*
 * Step 70 replaces the installed files with the downloaded ones. It first loops until no target
 * file is held open, letting the user retry or quit. It then applies the update, reports the
 * result and moves to RunMainAppHandler with the update flag set. On any exception it rolls back
 * and moves to the same handler.
 */
using SellaVia.Cszs.UpdateCore;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.GDISkin.Helper;
using System;
using System.IO;
using System.Windows.Forms;
namespace SellaVia.CommonApp.UpdateApp.StateHandler
{
  public class ApplyUpDateFilesHandler : AbstractStateHandler
  {
	public ApplyUpDateFilesHandler()
	  : base()
	{
	  StateHandlerClassType = GetType().FullName;
	  StateStepId = 70;
	  StepName = "更新文件";
	}

	public override void Handle(UpdaterStateContext updaterContext)
	{
	  try
	  {
		string path;
		do
		{
		  // This returns the path of a file that is still open, or an empty string when all files
		  // can be replaced. The loop repeats only while a path comes back.
		  path = AutoUpdateHelper.CheckIsCanApplyUpDateFile(updaterContext.SystemLoadVersion.DoUpdateVersions);
		  if (!string.IsNullOrEmpty(path))
		  {
			string msgText = "无法升级!有文件被打开:\r\n" + path + "\r\n建议你关闭该文件，浏览器，注销重启操作系统后再试，点取消将关闭当前程序！";
			updaterContext.RaiseUpdateResultHandler(new UpdateResultEventArgs(false, msgText));
			DialogResult dialogResult = NotifacionHelper.SellaViaMessageBox(msgText, "升级提示", MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk);
			// Any answer other than Retry, including closing the dialog, ends the process with
			// code 0. Nothing has been applied at that point.
			if (dialogResult != DialogResult.Retry)
			{
			  Environment.Exit(0);
			}
		  }
		}
		while (!string.IsNullOrEmpty(path));
		AutoUpdateHelper.ApplyUpDateFile(updaterContext.SystemLoadVersion.DoUpdateVersions);
		updaterContext.Logger.Info(updaterContext.SystemLoadVersion.GetUpdateVersion());
		updaterContext.Logger.Info("升级完成，正在应用最新参数...");
		updaterContext.RaiseUpdateResultHandler(new UpdateResultEventArgs(true, updaterContext.SystemLoadVersion.GetUpdateVersion()));
		// The flags mean: exit after running, no rollback, not busy, and an update happened, so
		// RunApps receives true.
		updaterContext.SetStateHandler(new RunMainAppHandler(true, false, false, true));
	  }
	  catch (Exception ex)
	  {
		updaterContext.RaiseUpdateResultHandler(new UpdateResultEventArgs(false, "升级出现问题，请等待" + ex.Message));
		updaterContext.Logger.Info("升级出现问题，请等待" + ex.ToString());
		// The failure path restores the backed-up files, shows a message and restarts the programs.
		AutoUpdateHelper.RollBack(updaterContext.SystemLoadVersion.DoUpdateVersions);
		NotifacionHelper.SellaViaMessageBox("升级发生意外，回滚回旧版本，建议你将程序目录" + Directory.GetParent(Application.StartupPath).FullName + "加入到杀毒软件，安全卫士，电脑管家信任目录后，退出程序，后再启动完成最新版本的更新！");
		// The flags match the success path. The rollback message is shown by the line above, not
		// by the handler's rollback branch.
		updaterContext.SetStateHandler(new RunMainAppHandler(true, false, false, true));
	  }
	}
  }
}
