/*
 * Starts the updater's Windows Forms app as a single instance. It first registers crash-report
 * settings, log folders and attached files. It refuses launches whose first argument decodes to a
 * command other than 104, and leaves when another instance is running. It then loads the version
 * file beside the executable and runs the form built by the caller's factory. A missing or
 * unreadable version file ends the process quietly with code 0.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SellaVia.BugReport;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.CommonApp.UpdateApp
{
    public class UpdateWinAppWraper
    {
        static Form MainForm;
       
        public static void RunApp(string[] args, Func<string, PublishFileVs, Form> createFunc, string version)
        {
            ApplicationHelper.RegisterUnhandledException();
            // Raises the process-wide per-host HTTP connection limit of ServicePointManager to
            // 200.
            System.Net.ServicePointManager.DefaultConnectionLimit = 200;

            ApplicationHelper.RegisterRunParm("ExeVersion", version);
            
            var logDir = Application.StartupPath + "\\logs\\";
            // Crash reports gather logs from each folder in this list, so the downloader's log
            // folder is added below only when its executable exists.
            ApplicationHelper.LogDir.Add(logDir);
            ApplicationHelper.RegisterExtendFile("AppFile",Application.ExecutablePath);
            ApplicationHelper.RegisterExtendFile("DoDownReport",SellaVia.Common.UpdateCore.Core.UpdateParamConfig.DownloadertateFilePath);
            ApplicationHelper.RegisterExtendFile("UpdaterStateFilePath", SellaVia.Common.UpdateCore.Core.UpdateParamConfig.UpdaterStateFilePath);

           
            var updateConfig = UpdateParamConfig.LoadUpdateConfig();
           
            var downConfigEXePath = UpdateParamConfig.DownloaderFilePath;
            //异常报告区域扩展

            if (File.Exists(downConfigEXePath))
            {
                var downDir =  Path.GetDirectoryName(downConfigEXePath) + "\\logs\\";
                ApplicationHelper.LogDir.Add(downDir);
            }


            var isFirstRun = false;
        

            var param = "";
            if (args != null && args.Length>0)
            {
                param = args[0];
                // No argument, or an empty one, starts normally; a non-empty argument must decode
                // to command 104, or the method returns without showing any window.
                if (!string.IsNullOrEmpty(param))
                {
                    var fMsgM = ProcesFormMsgHelper.DeCodeData(param);
                    if (fMsgM.Cmd != (IntPtr)104)//不是启动启动报告时，直接进程关闭
                    {
                        return;
                    }
                }
            }

            var instance = ApplicationHelper.RuningInstance();
            // A second copy exits with code 1 and never reaches the mutex below.
            if (instance != null)
            {
                DoNextInstance();
                Environment.Exit(1);
                return;
            }

            // The named mutex is created owned; isFirstRun comes back false when another process
            // already holds this name, which covers a race that RuningInstance missed.
            using (Mutex mutex = new Mutex(true, SellaVia.Common.UpdateCore.Core.UpdateParamConfig.CszsUpdateTitile, out isFirstRun))
            {
                if (isFirstRun)
                {
                    //这里没有弄版本检测是因为这个启动程序可能在切换更新时要被更新
                    var softnamePath = Application.StartupPath + "\\" + updateConfig.CszsUpdateFolderName + UpdateParamConfig.VersionExtesion;
                    // The path is the startup folder plus the configured folder name plus the
                    // version extension; without that file there is nothing to identify the app,
                    // so it exits with code 0.
                    if (!File.Exists(softnamePath))
                    {
                        Environment.Exit(0);
                        return;
                    }
                    string msg = "";
                    var sePublishFileVs = PublishFileVs.LoadSoftVersion(softnamePath, ref msg);
                    if (sePublishFileVs == null)
                    {
                        Environment.Exit(0);
                        return;
                    }

                    ApplicationHelper.RegisterRunParm("AppVesion", sePublishFileVs.AppVesion);
                    ApplicationHelper.SetUpAppInfor(sePublishFileVs.SoftName, sePublishFileVs.AppVesion);
                    // The factory receives the raw first argument, an empty string when none was
                    // given, plus the loaded version data; the form is kept in a static field.
                    MainForm = createFunc(param,sePublishFileVs);

                    // Blocks on the message loop until the main form closes; only then does the
                    // using block dispose the mutex.
                    Application.Run(MainForm);
                     
                }
                else
                {
                    DoNextInstance();
               
                    Environment.Exit(1);
                }
            }
          
      
         
        }
       

        public static void DoNextInstance()
        {
          
           
        }

    }
}
