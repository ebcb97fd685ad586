/*
 * Starts the tray program. It installs error handling and proxy and log settings, checks that the
 * publish and update configs load and that the drive has enough free space, and lets only one
 * instance run. A later instance, found by RuningInstance or by failing to create the named mutex,
 * hands off through DoNextInstance and exits with code 1. The first instance repairs damaged files
 * if needed, reads its version file and runs the form built by createFunc from the first argument
 * and that version.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SellaVia.Common.Util;
using System.Threading;
using SellaVia.Common.UpdateCore.Helper;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.BugReport;
using SellaVia.CommonApp.CommonApp;
using SellaVia.Common.Util.Helpers;
using System.Net;
using SellaVia.CommonApp.TrayApp.StateHandler;


namespace SellaVia.CommonApp.TrayApp
{
    public class TrayWinAppWraper
    {
        /// <param name="createFunc">参数1是第一次启动参数，参数2是系统版本信息</param>
        public static void RunApp(string[] args, Func<string, PublishFileVs, Form> createFunc, string version)
        {
            ApplicationHelper.RegisterUnhandledException();
            // Allows up to 200 concurrent HTTP connections per endpoint through
            // ServicePointManager.
            ServicePointManager.DefaultConnectionLimit = 200;
            SystemFixHelper.Md5CreateRegFix();
            AgrentManagerMode manager = AgrentManagerMode.GetSingleton();
            int mode = manager.AgrentCfg.AgrentMode;
            // Any non-zero AgrentMode sends HTTP posts through the proxy returned by
            // GetHttpWebProxy.
            if (mode != 0)
            {
                SellaVia.Common.Util.Helpers.PostHelper.HttpProxyFunc = PostHelper.GetHttpWebProxy;
            }

            ApplicationHelper.RegisterRunParm("ExeVersion", version);
            string LogsDir = Application.StartupPath + "\\logs\\";
            ApplicationHelper.LogDir.Add(LogsDir);
            ApplicationHelper.RegisterExtendFile("AppFile", Application.ExecutablePath);
            // Registers, among others, the step state file that DownloaderStateContext saves at
            // each step.
            ApplicationHelper.RegisterExtendFile("DoDownReport", UpdateParamConfig.DownloadertateFilePath);
            ApplicationHelper.RegisterExtendFile("UpdaterStateFilePath", UpdateParamConfig.UpdaterStateFilePath);

            AppUpdateConfigMode aum = null;
            PublishAppConfig pac = PublishAppConfig.LoadFile(UpdateParamConfig.PublishAppFilePath, false);
            // A missing publish config only shows the warning; the startup branch is skipped, so
            // RunApp returns without starting anything.
            if (pac == null)
            {
                NotifacionHelper.SellaViaMessageWarningBox(UpdateParamConfig.SystemNameChs + ",启动失败到不到文件：" + UpdateParamConfig.PublishAppFilePath
                    + "\r\n 启动程序失败，请联系工程师下载安装包重新安装。");
            }
            else
            {
                try
                {
                    aum = UpdateParamConfig.LoadUpdateConfig();
                }
                catch (Exception ex)
                {
                    NotifacionHelper.SellaViaMessageWarningBox(UpdateParamConfig.SystemNameChs + ",启动失败到不到文件：" + UpdateParamConfig.UpdateConfigPath
                        + "\r\n 启动程序失败，请联系工程师下载安装包重新安装。");
                    return;
                }
                // Sizes are configured in MB and turned into bytes with long arithmetic, so 100
                // becomes 104,857,600. Startup stops if space is below the limit or the user
                // declines the warning.
                if (CheckAppIsCanStart(aum.TrayLimiltRunSize * 1024L * 1024L, aum.TrayWarnRunSize * 1024L * 1024L) == false)
                {
                    return;
                }

                string downConifgPath = UpdateParamConfig.CszsUpdateFilePath;

                // When the update file exists, the logs folder beside it is added to the log list.
                if (File.Exists(downConifgPath))
                {
                    string detailLogDir = Path.GetDirectoryName(downConifgPath) + "\\logs\\";
                    ApplicationHelper.LogDir.Add(detailLogDir);

                }

                if (ApplicationHelper.RuningInstance() != null)
                {
                    DoNextInstance();
                    Environment.Exit(1);
                }

                bool ret;
                // ret is true only when this process created the mutex named by DownloaderTitile.
                // The mutex is disposed after Application.Run returns, when the form closes.
                using (System.Threading.Mutex m = new System.Threading.Mutex(true, UpdateParamConfig.DownloaderTitile, out ret))
                {
                    if (ret)
                    {
                        // Only the first command-line argument is passed on, or an empty string
                        // when there is none.
                        string para ="";
                        if (args != null)
                        {
                            if (args.Length > 0)
                            {
                                para = args[0];
                            }
                        }


                        try
                        {
                            string error = SellaVia.Common.UpdateCore.Helper.FixFileHelper.FixSystemFileError(pac);
                            // A non-empty repair message means files were damaged: the user is
                            // warned and para is replaced by a fixed command string for
                            // createFunc. Any exception from the repair is ignored and startup
                            // continues.
                            if (!string.IsNullOrEmpty(error))
                            {
                                NotifacionHelper.SellaViaMessageWarningBox(UpdateParamConfig.SystemNameChs + "[" + pac.VersionName + "],检测到你可能没有将程序目录"
                                    + Directory.GetParent(Application.StartupPath).FullName + "添加到（安全卫士，杀毒软件，电脑管家）信任目录或因电脑感染病毒引起程序文件损坏！系统正在尝试修复，请保持网络畅通，修复完成后会自动重启程序！\r\n" + error);
                                para = "7B22436D64223A7B2276616C7565223A3130317D2C22446174614C656E223A302C2244617461223A6E756C6C7D";
                            }
                        }
                        catch (Exception ex)
                        { }
                        
                        // The version file path is the startup folder plus CszsTrayFolderName and
                        // VersionExtesion. A missing file or an unreadable version ends the
                        // process with code 0.
                        string verPath = Application.StartupPath + "\\" + aum.CszsTrayFolderName + UpdateParamConfig.VersionExtesion;
                        if (!File.Exists(verPath))
                        {
                            NotifacionHelper.SellaViaMessageWarningBox(UpdateParamConfig.SystemNameChs + "检测到严重异常，读取版本号文件缺失！\r\n 启动程序失败，请联系工程师下载安装包重新安装。");
                            Environment.Exit(0);
                        }
                        string msg = "";
                        var sysFileVesion = PublishFileVs.LoadSoftVersion(verPath, ref msg);
                        if (sysFileVesion == null)
                        {
                            NotifacionHelper.SellaViaMessageWarningBox(UpdateParamConfig.SystemNameChs + "检测到严重异常，读取版本号对象为空\r\n 启动程序失败，请联系工程师下载安装包重新安装。");
                            Environment.Exit(0);
                        }
                        ApplicationHelper.RegisterRunParm("AppVesion", sysFileVesion.AppVesion);
                        ApplicationHelper.SetUpAppInfor(sysFileVesion.SoftName, sysFileVesion.AppVesion);
                        // Application.Run blocks until the form closes.
                        MainForm = createFunc(para, sysFileVesion);
                        Application.Run(MainForm);

                    }
                    else
                    {
                        DoNextInstance();
                        Environment.Exit(1);
                    }
                }

            }
        }

        static Form MainForm;

        public static void DoNextInstance()
        {
            RunCszsMainForm.RunMainFom();
        }

        public static bool CheckAppIsCanStart(long limiltSize, long warnSize)
        {
            // The drive root is the first three characters of the startup path, so C:\App\Tray
            // gives C:\.
            string tmp = Application.StartupPath.Substring(0, 3);
            DriveInfo drv = new DriveInfo(tmp);
            long aviSize = drv.AvailableFreeSpace;
            // Below limiltSize startup is refused; between the two sizes the user decides. With a
            // 100 MB limit, a 500 MB warning size and 300 MB free, the Yes/No prompt appears and
            // only Yes lets startup go on. Messages show sizes in whole MB.
            if (aviSize < limiltSize)
            {
                NotifacionHelper.SellaViaMessageBox(tmp + "盘下可能空间太小,可用空间少于" + (limiltSize / 1024 / 1024) + "M，程序无法启动，请删除无用的文件后再试！");
                return false;
            }
            else if (aviSize < warnSize)
            {
                if ((NotifacionHelper.SellaViaMessageBox(tmp + "盘下可能空间太小,可用空间少于" + (warnSize / 1024 / 1024) + "M,.建议您尽快请删除无用的文件，确保程序的正常运行！您否要继续运行？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) != DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;

        }


    }
}
