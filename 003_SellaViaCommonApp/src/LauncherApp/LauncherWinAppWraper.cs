/*
 * Starts the desktop app: it registers error handling, warns about an install folder directly
 * under Program Files or a drive root, turns on a proxy when the agent mode is non-zero, and
 * refuses to start on low free disk space. It then loads the version file beside the executable
 * and uses a named mutex so only the first process continues; any later process calls
 * DoNextInstance and exits with code 1. The first process runs either a splash form or the main
 * form built by the caller's factory.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Helper;
using SellaVia.BugReport;
using SellaVia.Common.Util.Helpers;
using NLog;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.ServiceProcess;

namespace SellaVia.CommonApp.LauncherApp
{
    public class LauncherWinAppWraper
    {
        /// <summary>
        /// Set only when the main form is built directly; DoNextInstance activates it if present.
        /// </summary>
        private static Form MainForm;

        public static void RunApp(string[] args,
             Func<string, PublishFileVs, Form> createFunc,
            List<Func<string>> checkIsShowFun = null,
            List<Action> doLoadAction = null,
            string version = null)
        {

            ApplicationHelper.RegisterUnhandledException();
            ServicePointManager.DefaultConnectionLimit = 200;
            ApplicationHelper.RegisterRunParm("ExeVersion", version);
            string logFilePath = System.Windows.Forms.Application.StartupPath + "\\logs\\";
            #region check install dir
            var basedir = Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName;
            // Example: a startup path of C:\Program Files\App has parent C:\Program Files, and
            // D:\App has parent D:\ (length 3); both count as non-conforming locations.
            if ((basedir.EndsWith("Program Files") || basedir.EndsWith("Program Files (x86)")) || basedir.Length <= 3)
            {
                string uskFileName = basedir + "\\unins000.exe";
                if (File.Exists(uskFileName))
                {
                    // An earlier .temp copy is removed first because File.Move fails when the
                    // target exists; the rename moves unins000.exe aside.
                    File.Delete(basedir + "\\unins000.exe.temp");
                    File.Move(basedir + "\\unins000.exe", basedir + "\\unins000.exe.temp");
                }
                NotifacionHelper.SellaViaMessageBox("检测到您的安装目录不符合规范，请及时变更或联系工程师处理！");
            }
            #endregion
            ApplicationHelper.LogDir.Add(logFilePath);

            var agentCfg = CommonApp.AgrentManagerMode.GetSingleton();

            if (agentCfg.AgrentCfg.AgrentMode != 0)
            {
                PostHelper.HttpProxyFunc = PostHelper.GetHttpWebProxy;
            }
            ApplicationHelper.RegisterExtendFile("DoDownReport", UpdateParamConfig.DownloadertateFilePath);
            ApplicationHelper.RegisterExtendFile("UpdaterStateFilePath", UpdateParamConfig.UpdaterStateFilePath);
            AppUpdateConfigMode updateConfig = UpdateParamConfig.LoadUpdateConfig();
            // The configured limit is in megabytes, and the long literals give bytes without int
            // overflow; for example, 500 becomes 524,288,000.
            if (!CheckAppIsCanStart(updateConfig.LauncherLimiltRunSize * 1024L * 1024L)) return;


            string cszsConfigFilePath = UpdateParamConfig.CszsUpdateFilePath;
            if (File.Exists(cszsConfigFilePath))
            {
                var cszsLogDir = Path.GetDirectoryName(cszsConfigFilePath) + "\\logs\\";
                ApplicationHelper.LogDir.Add(cszsLogDir);
            }
            if (ApplicationHelper.RuningInstance() != null)
            {
                DoNextInstance();
                Environment.Exit(1);
            }

            bool isCreateNew;
            // Requests initial ownership of a mutex named by the window title; isCreateNew is
            // false when another process already created it, and the mutex lives until
            // Application.Run returns.
            using (Mutex mutext = new Mutex(true, UpdateParamConfig.CszsWindowsTitile, out isCreateNew))
            {

                var configFile = System.Windows.Forms.Application.StartupPath + "\\" + updateConfig.CszsLauncherFolderName + UpdateParamConfig.VersionExtesion;
                // A missing or unloadable version file ends the process with code 0 before any
                // form is shown.
                if (!File.Exists(configFile))
                    Environment.Exit(0);
                var listUpdateTitle = string.Empty;
                PublishFileVs umodeVs = PublishFileVs.LoadSoftVersion(configFile, ref listUpdateTitle);
                if (umodeVs == null)
                    Environment.Exit(0);
                ApplicationHelper.SetUpAppInfor(umodeVs.SoftName, umodeVs.AppVesion);

                if (isCreateNew)
                {
                    string jsonText = "";
                    // Only the first argument is used, as text for createFunc; with no arguments
                    // it stays empty.
                    if (args != null && args.Length != 0)
                        jsonText = args[0];

                    ManualResetEvent mainThreadEvent = new ManualResetEvent(true);

                    SplashScreeBaseForm sp = new SplashScreeBaseForm(mainThreadEvent, checkIsShowFun, doLoadAction);
                    // When the splash reports load actions, it becomes the message-loop form;
                    // otherwise it is discarded at once and the factory builds the main form.
                    if (sp.isDoLoadAction == true)
                    {
                        Application.Run(sp);
                    }
                    else
                    {
                        sp.Close();
                        sp.Dispose();
                        MainForm = createFunc(jsonText, umodeVs);
                        Application.Run(MainForm);
                    }
                }
                else
                {
                    DoNextInstance();
                    Environment.Exit(1);
                }
            }
        }

        /// <summary>
        /// 当实例已经存在，当前实例按情况 退出，或戏激活已有实例
        /// </summary>
        public static void DoNextInstance()
        {
            // Activation errors are ignored so that they cannot block the exit that follows.
            try
            {
                if (MainForm != null) MainForm.Activate();

            }
            catch (Exception)
            {

            }
        }


        public static bool CheckAppIsCanStart(long limiltSize)
        {
            // The first three characters of the startup path, such as C:\, name the drive that is
            // checked.
            var sysDir = Application.StartupPath.Substring(0, 3);
            DriveInfo dirInfo = new DriveInfo(sysDir);
            long currentSpazieSize = dirInfo.AvailableFreeSpace;

            if (currentSpazieSize < limiltSize)
            {
                // The byte limit is divided back to megabytes for the message, so 524,288,000
                // shows as 500.
                NotifacionHelper.SellaViaMessageBox(sysDir + "盘下可能空间太小,可用空间少于" + (limiltSize / 1024 / 1024) + "M，程序无法启动，请删除无用的文件后再试！");
                return false;
            }
            return true;

        }


    }
}
