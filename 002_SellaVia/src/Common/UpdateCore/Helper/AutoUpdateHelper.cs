/*
 * Drives the update of locally installed applications from version files and folders fetched by
 * FTP. The directories come from UpdateParamConfig: DownDir holds downloaded files, ParentDir
 * holds the installed applications, and BuckDir holds backups. Version files are downloaded and
 * loaded, LoadDoUpdateVersions compares them with the installed ones, and the apps to update are
 * then checked for disk space, MD5 matches and open files before StopApps, BuckUp and
 * ApplyUpDateFile run. RollBack restores from BuckDir, so it only works before ApplyUpDateFile
 * finishes, because that method deletes the backup folders at the end. The class keeps no state of
 * its own.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Common.Util.Event;
using SellaVia.Common.Util.Helpers;
using SellaVia.NetSocket.Util.DotNetFtpLib;
using System;
using System.Collections.Generic;
using System.IO;
using NLog;
using System.Threading;
using SellaVia.Common.UpdateCore.CoreUpdateMode;

namespace SellaVia.Common.UpdateCore.Helper
{
    /// <summary>
    /// Static helpers only; every path is built by concatenating a configured base directory with
    /// an app folder name, so the base directories are expected to end with a separator.
    /// </summary>
    public class AutoUpdateHelper
    {
        /// <summary>
        /// 关闭应用程序
        /// </summary>
        /// <param name="stopApps"></param>
        /// <returns></returns>
        public static bool StopApps(List<UpdateAppConfigMode> stopApps)
        {
            // The process named "BrileFen" is stopped first and checked separately from the
            // configured apps.
            ProcessHelper.StopProcess("BrileFen");
            foreach (UpdateAppConfigMode config in stopApps)
            {
                LogManager.GetCurrentClassLogger().Debug("StopApps关闭应用：" + config.FilePath);
                config.StopProcess();
            }
            // Gives the stopped processes half a second to exit; without the pause the checks
            // below could still see processes that are shutting down.
            Thread.Sleep(500);
            // There is no retry: the first process still running makes the whole call return
            // false, and the caller decides what to do.
            if (ProcessHelper.ProcessIsRunning("BrileFen"))
            {
                LogManager.GetCurrentClassLogger().Debug("StopApps关闭应用失败：BrileFen");
                return false;
            }
            foreach (UpdateAppConfigMode config2 in stopApps)
            {
                // Any app for which IsAllRun reports true counts as a failed stop. An empty list
                // still stops and checks the "BrileFen" process.
                if (config2.IsAllRun())
                {
                    LogManager.GetCurrentClassLogger().Debug("StopApps关闭应用失败：" + config2.FilePath);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 运行应用程序
        /// </summary>
        /// <param name="autoStartApp"></param>
        /// <param name="isRest"></param>
        public static void RunApps(List<UpdateAppConfigMode> autoStartApp,bool isRest)
        {
            LogManager.GetCurrentClassLogger().Debug("开始启动程序..");
            foreach (UpdateAppConfigMode config in autoStartApp)
            {
                // A missing executable is only logged as a warning, so one missing app does not
                // keep the others from starting; isRest is passed unchanged to StartExtApp.
                if (File.Exists(config.FilePath))
                {
                    LogManager.GetCurrentClassLogger().Debug("开始启动程序：" + config.FilePath);
                    config.StartExtApp(isRest);
                }
                else
                {
                    LogManager.GetCurrentClassLogger().Warn("找不到程序：" + config.FilePath);
                }
            }
        }
        /// <summary>
        /// 统计需要的可用空间大小
        /// </summary>
        /// <param name="doUpdateVersions"></param>
        /// <returns></returns>
        private static long CountNeedUpdateSize(List<PublishFileVs> doUpdateVersions)
        {
            //下载的更新文件
            long needSize = 0;
            // First sum: the size of each downloaded app folder, which ApplyUpDateFile will copy
            // into the install directory.
            foreach (PublishFileVs currentFileItem in doUpdateVersions)
            {
                string updateDir = UpdateParamConfig.DownDir + currentFileItem.AppFolder;
                long tempWarperSize = FolderHelper.GetDirectoryLength(updateDir);
                needSize += tempWarperSize;
            }
            //备份需求
            foreach (PublishFileVs currentFileItem in doUpdateVersions)
            {
                // Second sum: the size of each installed app folder, which BuckUp copies to the
                // backup directory. For example, a 30 MB download plus a 120 MB installed folder
                // gives a need of 150 MB. Exceptions from GetDirectoryLength are not caught here;
                // CheckUpdateSize catches them.
                string updateDir = UpdateParamConfig.ParentDir + currentFileItem.AppFolder;
                long tempWarperSize = FolderHelper.GetDirectoryLength(updateDir);
                needSize += tempWarperSize;
            }
            return needSize;
        }
        /// <summary>
        /// 检测更新文件包大小
        /// </summary>
        /// <param name="doUpdateVersions"></param>
        /// <param name="tipMsg"></param>
        /// <returns></returns>
        public static bool CheckUpdateSize(List<PublishFileVs> doUpdateVersions,ref string tipMsg)
        {
            // Takes the first three characters of the startup path as the drive root, for example
            // "C:\" from "C:\Apps\Update", so the check only covers the drive the program runs
            // from.
            string driverPath = System.Windows.Forms.Application.StartupPath.Substring(0, 3);
            //先统计需要升级软件需要的空间
            long needSize = 0;

            // A failure while measuring the folders turns into a false result with the reason in
            // tipMsg, and the free-space check is skipped.
            try
            {
                needSize = CountNeedUpdateSize(doUpdateVersions);
            }
            catch(Exception ex)
            {
                tipMsg = "检测升级可用空间异常：" + ex.Message;
                LogManager.GetCurrentClassLogger().Warn(tipMsg);
                return false;
            }
            long outFreeSpaceGB = 0;
            // Adds the configured base size, scaled by 1024 * 1024, to the measured size. With
            // UpdateBaseSize 50 and needSize 157286400 the required value is 52428800 + 157286400
            // = 209715200.
            long needFreeSpaceGB = UpdateParamConfig.UpdateBaseSize *1024 * 1024 + needSize;
            bool isoK = CheckHelper.CheckAvailableFreeSpace(driverPath, needFreeSpaceGB, out outFreeSpaceGB);
            if (isoK == true)
            {
                // tipMsg is overwritten on every path. On success outFreeSpaceGB is reported as
                // spare space; on failure the same out value is reported as the amount still
                // needed.
                tipMsg = UpdateParamConfig.SystemNameChs+"升级,实际需要：" + FileHelper.GetDisFileSize(needSize) + "," + driverPath + "盘还有多余空间：" + FileHelper.GetDisFileSize(outFreeSpaceGB);
            }
            else
            {
                tipMsg = UpdateParamConfig.SystemNameChs + "升级," + driverPath + "盘还需要：" + FileHelper.GetDisFileSize(outFreeSpaceGB);
            }
            return isoK;
        }
        /// <summary>
        /// 更新前文件检测
        /// </summary>
        /// <param name="doUpdateVersions"></param>
        /// <returns></returns>
        public static bool UpdateCheckFile(List<PublishFileVs> doUpdateVersions)
        {
            // Each listed file must already match its MD5 in one of two places: the install
            // directory or the download directory. An empty list returns true.
            foreach (PublishFileVs fileItem in doUpdateVersions)
            {
                foreach (LocalFile itemFile in fileItem.UpdateFileList)
                {
                    string downPath = UpdateParamConfig.DownDir + itemFile.RelativePath;
                    string parentPath = UpdateParamConfig.ParentDir + itemFile.RelativePath;
                    //已经存在父目录
                    if (File.Exists(parentPath) && itemFile.FileMd5 == CheckHelper.GetMd5HashFromFileWithTryCatch(parentPath))
                    {
                        continue;
                    }
                    //存在下载后更新文件
                    if (File.Exists(downPath) == true
                            && CheckHelper.GetMd5HashFromFileWithTryCatch(downPath) == itemFile.FileMd5)
                    {
                        continue;
                    }
                    // The first file found in neither place with the right MD5 fails the whole
                    // check. The hashes are compared with ordinal, case-sensitive string equality.
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 文件是否需要下载
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="downFileMd5"></param>
        /// <returns></returns>
        public static bool CheckFileNeedDown(string filePath,string downFileMd5)
        {
            // Despite its name, the method returns true when the file is already present with the
            // expected MD5, so true means the file does not have to be fetched again.
            string downPath = UpdateParamConfig.DownDir + filePath;
            string parentPath = UpdateParamConfig.ParentDir + filePath;
            //存在下载后更新文件
            if (File.Exists(downPath)==true 
                && CheckHelper.GetMd5HashFromFileWithTryCatch(downPath)==downFileMd5)
            {
               // The download directory is checked before the install directory; either match
               // alone is enough.
               return true;
            }
            else if (File.Exists(parentPath) && CheckHelper.GetMd5HashFromFileWithTryCatch(parentPath) == downFileMd5)
            {
                //已经是最新文件了
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检测是否需要升级的文件被打开了
        /// </summary>
        /// <param name="doUpdateVersions"></param>
        /// <returns></returns>
        public static string CheckIsCanApplyUpDateFile(List<PublishFileVs> doUpdateVersions)
        {
            // For each app the download folder is checked against the install folder it will
            // overwrite. The first non-empty message is logged and returned, and the remaining
            // apps are not checked.
            foreach (PublishFileVs currentFileItem in doUpdateVersions)
            {
                string srcDir = UpdateParamConfig.DownDir + currentFileItem.AppFolder;
                string destDir = UpdateParamConfig.ParentDir + currentFileItem.AppFolder;
                string tipmsg = FileFolderHelper.CheckCopyOrriveWriteFileIsIpen(srcDir, destDir);
                if (!string.IsNullOrEmpty(tipmsg))
                {
                    LogManager.GetCurrentClassLogger().Warn("检测文件被打开：" + tipmsg);
                    return tipmsg;
                }
            }
            // An empty string means no app reported a problem; callers test for emptiness, not
            // null.
            return "";
        }
        /// <summary>
        /// 应用升级
        /// </summary>
        /// <param name="doUpdateVersions"></param>
        public static void ApplyUpDateFile(List<PublishFileVs> doUpdateVersions)
        {
             // The three event handlers are attached only to this helper, so progress is logged
             // for applying the update but not for backup or rollback.
             FolderOpHelper helper = new FolderOpHelper("ApplyUpDateFile");
             helper.StartOpEventHandler += new EventHandler<OpStartEventArgs>(FolderHelper_StartOpEventHandler);
             helper.FileOpEventHandler += new EventHandler<OpFileEventArgs>(FolderHelper_FileOpEventHandler);
             helper.FinishOpEventHandler += new EventHandler<OpFinishEventArgs>(FolderHelper_FinishOpEventHandler);
            // Every folder is validated before anything is copied; a single invalid folder throws
            // and leaves the install directory untouched.
            CheckAppFolders(doUpdateVersions);
            LogManager.GetCurrentClassLogger().Info("请耐心等待......");
            // All apps are copied before anything is deleted. If a copy throws, the download and
            // backup folders are kept for a retry or a rollback.
            foreach (PublishFileVs publishInfo in doUpdateVersions)
            {
                string srcDir = UpdateParamConfig.DownDir + publishInfo.AppFolder;
                string destDir = UpdateParamConfig.ParentDir + publishInfo.AppFolder;
                LogManager.GetCurrentClassLogger().Debug("开始升级：" + srcDir + ",到目录" + destDir);
                helper.CopyFolder(srcDir, destDir, "", "");
            }
            LogManager.GetCurrentClassLogger().Info("完成更新，开始清除下载临时文件");

            foreach (PublishFileVs publishInfo in doUpdateVersions)
            {
                string srcDir = UpdateParamConfig.DownDir + publishInfo.AppFolder;
                if (Directory.Exists(srcDir) == true)
                {
                    // The downloaded files for an app are removed only after all apps have been
                    // copied.
                    helper.DeleteDir(srcDir, 200);
                    LogManager.GetCurrentClassLogger().Info("清除下载文件夹：" + srcDir);
                }
                // Removing the backup here means RollBack has nothing to restore once this method
                // has finished.
                string buckDir = UpdateParamConfig.BuckDir + publishInfo.AppFolder;
                LogManager.GetCurrentClassLogger().Info("清除备份文件夹：" + buckDir);
                if (Directory.Exists(buckDir) == true)
                {
                    helper.DeleteDir(buckDir, 200);
                }

            }
            LogManager.GetCurrentClassLogger().Info("恭喜，已经成功完成升级");
        }

        /// <summary>
        /// App folder names come from downloaded version files, so each one is checked against all
        /// three base directories before any copy or delete.
        /// </summary>
        private static void CheckAppFolders(List<PublishFileVs> versions)
        {
            foreach (PublishFileVs publishInfo in versions)
            {
                // For example, an AppFolder of "..\\Other" with DownDir "D:\\Up\\Down\\" resolves
                // to "D:\\Up\\Other" and is rejected. If a base directory lacks a trailing
                // separator, "D:\\Up\\Down" plus "App" resolves to "D:\\Up\\DownApp" and is
                // rejected as well.
                if (!IsInsideDir(UpdateParamConfig.DownDir, UpdateParamConfig.DownDir + publishInfo.AppFolder)
                    || !IsInsideDir(UpdateParamConfig.ParentDir, UpdateParamConfig.ParentDir + publishInfo.AppFolder)
                    || !IsInsideDir(UpdateParamConfig.BuckDir, UpdateParamConfig.BuckDir + publishInfo.AppFolder))
                {
                    // Throws on the first invalid folder; callers do not catch it, so the whole
                    // operation stops.
                    throw new InvalidOperationException("应用目录无效：" + publishInfo.AppFolder);
                }
            }
        }

        private static bool IsInsideDir(string baseDir, string path)
        {
            // Trailing separators are trimmed and exactly one is added, so "C:\\App" accepts
            // "C:\\App\\x" but not "C:\\AppOld\\x". An empty or null path resolves to the current
            // directory.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            // The prefix test ignores case. An AppFolder that is empty resolves to the base
            // directory itself, which still passes when the base ends with a separator.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The handlers cast the sender to FolderOpHelper, so they only work with senders of that
        /// type, such as the helper wired up in ApplyUpDateFile.
        /// </summary>
        private static void FolderHelper_FinishOpEventHandler(object sender, OpFinishEventArgs e)
        {
            FolderOpHelper helper = (FolderOpHelper)sender;
            LogManager.GetCurrentClassLogger().Info(helper.Name + "处理完成" + e.TipMsg);
        }
        private static void FolderHelper_FileOpEventHandler(object sender, OpFileEventArgs e)
        {
            FolderOpHelper helper = (FolderOpHelper)sender;
              LogManager.GetCurrentClassLogger().Info(helper.Name + "处理中..." + e.TipMsg);
        }

        private static void FolderHelper_StartOpEventHandler(object sender, OpStartEventArgs e)
        {
            FolderOpHelper helper = (FolderOpHelper)sender;
            LogManager.GetCurrentClassLogger().Info(helper.Name + "开始处理..." + e.TipMsg+","+e.FilePath);
        }
        /// <summary>
        /// 下载升级文件信息
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="usePassive"></param>
        /// <param name="needDownApps"></param>
        /// <param name="FtpBaseFolder"></param>
        /// <param name="saveFileFolder"></param>
        /// <returns></returns>
        public static string DownUpdateVersionFile(string ip, int port, string userName, string password, bool usePassive, List<UpdateAppConfigMode> needDownApps, string FtpBaseFolder, string saveFileFolder)
        {
           
            // A single FTP client downloads the version files for all apps and is aborted once the
            // loop ends, whether or not it succeeded.
            FtpClient client = new FtpClient();
            client.Host = ip;
            client.UserName = userName;
            client.Password = password;
            client.Port = port;
            client.UsePassive = usePassive;
            client.TimeOut = UpdateParamConfig.FtpDownFileTimeOut;
            string tipMsg = "";
            // Each version file is saved under the temporary extension. For example, with
            // saveFileFolder "D:\\Down\\" and FolderName "App" the file lands at
            // "D:\\Down\\App\\App" plus VersionExtesion plus DownTempExtesion, fetched from
            // FtpBaseFolder/"App"+VersionExtesion.
            foreach (UpdateAppConfigMode currentApp in needDownApps)
            {
                //本地保存路径
                string localFile = saveFileFolder + currentApp.FolderName + "\\" + currentApp.FolderName + UpdateParamConfig.VersionExtesion + UpdateParamConfig.DownTempExtesion;
                string saveFolder = Path.GetDirectoryName(localFile);
                string localTempFileName = currentApp.FolderName + UpdateParamConfig.VersionExtesion + UpdateParamConfig.DownTempExtesion;
                string serverFile = currentApp.FolderName + UpdateParamConfig.VersionExtesion;
                LogManager.GetCurrentClassLogger().Debug("下载:" + FtpBaseFolder + "/" + serverFile + "");
                // The first failed download stops the loop, so later apps are not attempted, and
                // tipMsg keeps the reason.
                if (client.Download(saveFolder, localTempFileName, FtpBaseFolder, serverFile, out tipMsg) == false)
                {
                    LogManager.GetCurrentClassLogger().Debug("下载失败"+tipMsg);
                    break;
                }
                LogManager.GetCurrentClassLogger().Debug("下载完成!");
            }
            client.Abort();
            // Any message left by the last Download call returns early, before any temporary file
            // is renamed, so the existing version files stay in place.
            if (!string.IsNullOrEmpty(tipMsg))
            {
                return tipMsg;
            }
            try
            {
                // Temporary files become final only after all downloads have finished, so
                // LoadDownSysVersion never reads a partly written file under the final name. The
                // old file is deleted first because File.Move does not overwrite.
                foreach (UpdateAppConfigMode currentApp in needDownApps)
                {
                    //本地保存路径
                    string localFileTemp = saveFileFolder + currentApp.FolderName + "\\" + currentApp.FolderName + UpdateParamConfig.VersionExtesion + UpdateParamConfig.DownTempExtesion;
                    string localFile = saveFileFolder + currentApp.FolderName + "\\" + currentApp.FolderName + UpdateParamConfig.VersionExtesion;
                    FileHelper.DeleteFile(localFile);
                    File.Move(localFileTemp, localFile);
                }
            }
            catch (Exception ex)
            {
                // If a rename throws, the renames already done stay done, and the message is
                // returned instead of an empty string.
                tipMsg = "移动版本文件失败!"+ex.Message;
                LogManager.GetCurrentClassLogger().Debug("移动版本文件失败!"+ex.Message);
            }
            return tipMsg;
        }
        /// <summary>
        /// 检测下载是否完成
        /// </summary>
        /// <param name="DownFinishSysVersion"></param>
        /// <param name="NeedDownUpdateApps"></param>
        /// <returns></returns>
        public static bool CheckIsDownFinish(List<PublishFileVs> DownFinishSysVersion, List<UpdateAppConfigMode> NeedDownUpdateApps)
        {
            //下载的系统版本文件数量等于需要下载的系统数量
            if (DownFinishSysVersion.Count == NeedDownUpdateApps.Count)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检测是否所有需要固定的系统文件都下载完成
        /// </summary>
        /// <param name="downFinishSysVersion"></param>
        /// <param name="needDownUpdateApps"></param>
        /// <returns></returns>
        public static bool UpdateIsDownFinish(List<PublishFileVs> downFinishSysVersion, List<UpdateAppConfigMode> needDownUpdateApps)
        {
            // The same count-only test as CheckIsDownFinish.
            if (downFinishSysVersion.Count != needDownUpdateApps.Count)
                return false;
            return true;
        }
        /// <summary>
        /// 加载已经下载的文件系统版本
        /// </summary>
        /// <param name="needDownUpdateApps"></param>
        /// <param name="dir"></param>
        /// <param name="vsError"></param>
        /// <returns></returns>
        public static List<PublishFileVs> LoadDownSysVersion(List<UpdateAppConfigMode> needDownUpdateApps, string dir, ref string vsError)
        {
            //已经下载的系统版本信息
            LogManager.GetCurrentClassLogger().Info("检测升级版本信息....");
            List<PublishFileVs> DownFinishSysVersion = new List<PublishFileVs>();
            foreach (UpdateAppConfigMode config in needDownUpdateApps)
            {
                // The path uses "/" between folder and file, while the install-side paths
                // elsewhere use "\\". A missing file is skipped without counting as an error.
                string vsFile = dir + config.FolderName + "/" + config.FolderName + UpdateParamConfig.VersionExtesion;
                if (File.Exists(vsFile) == false)
                    continue;
                string errType = "";
                PublishFileVs tempVersion = PublishFileVs.LoadSoftVersion(vsFile, ref errType);
                // vsError is only overwritten, never cleared, so after the loop it holds the last
                // load error, or the caller's value if no load failed.
                if (!string.IsNullOrEmpty(errType))
                {
                    vsError = errType;
                }
                // An unreadable version file is logged and left out, which makes the returned list
                // shorter than needDownUpdateApps.
                if (tempVersion != null)
                {
                    DownFinishSysVersion.Add(tempVersion);
                }
                else
                {
                    LogManager.GetCurrentClassLogger().Info("检测升级版本信息...."+errType);
                }
            }
            return DownFinishSysVersion;
        }
        /// <summary>
        /// 要更新的应用版本
        /// </summary>
        /// <param name="downFinishSysVersion"></param>
        /// <param name="needUpdateApps"></param>
        /// <returns></returns>
        public static SystemLoadVersionWarper LoadDoUpdateVersions(List<PublishFileVs> downFinishSysVersion, List<UpdateAppConfigMode> needUpdateApps)
        {
            LogManager.GetCurrentClassLogger().Info("验证版本....");
            //有更新需要处理的
            SystemLoadVersionWarper needUpdateVersion = new SystemLoadVersionWarper();
            Version serverVersion = null;
            Version cientVersion = null;
            //遍历已下载的系统版本
            foreach (PublishFileVs config in downFinishSysVersion)
            {
                // new Version throws on a malformed AppVesion string, and nothing here catches it,
                // so one bad downloaded file aborts the whole comparison.
                serverVersion = new Version(config.AppVesion);
                //本地系统版本文件还是旧的
                string currentLevelVsFile = UpdateParamConfig.ParentDir + config.AppFolder + "\\" + config.AppFolder + UpdateParamConfig.VersionExtesion;
                //检测当前版本文件是否有异常
                PublishFileVs currentLocalVersion = null;
                string errMsg = "";
                if (File.Exists(currentLevelVsFile))
                {
                    currentLocalVersion = PublishFileVs.LoadSoftVersion(currentLevelVsFile,ref errMsg);
                    if (currentLocalVersion == null)
                    {
                        LogManager.GetCurrentClassLogger().Warn("检测到当前系统异常情况：" + errMsg);
                        //文件有异常，那就升级到最新版本
                        cientVersion = new Version("0.0.0.0");
                    }
                    else
                    {
                        // CurrentAllRunVersion collects only the installed versions that loaded
                        // successfully.
                        needUpdateVersion.CurrentAllRunVersion.Add(currentLocalVersion);
                        cientVersion = new Version(currentLocalVersion.AppVesion);
                    }
                    //版本不一样检测是否需要升级
                    if (serverVersion != cientVersion)
                    {
                        UpdateAppConfigMode updateFolder = needUpdateApps.Find(p => p.FolderName == config.AppFolder);
                        //包含在需要升级的文件夹里面
                        if (updateFolder != null)
                        {
                            // DoUpdateVersions takes only apps listed in needUpdateApps, matched
                            // by folder name. AllSysNewVesions takes every app whose version
                            // differs, listed or not.
                            needUpdateVersion.DoUpdateVersions.Add(config);
                            LogManager.GetCurrentClassLogger().Info("检测到当前系统需要更新的应用：" + config.SoftName+cientVersion+"->"+config.AppVesion);
                        }
                        needUpdateVersion.AllSysNewVesions.Add(config);
                    }
                }
                else //当前文件不存在升级到最新
                {
                    // An app with no installed version file is treated as new and handled like a
                    // changed version, whatever its number.
                    UpdateAppConfigMode updateFolder = needUpdateApps.Find(p => p.FolderName == config.AppFolder);
                    if (updateFolder != null)
                    {
                        needUpdateVersion.DoUpdateVersions.Add(config);
                    }
                    needUpdateVersion.AllSysNewVesions.Add(config);
                    LogManager.GetCurrentClassLogger().Info("检测到新增加应用：" + config.SoftName+config.AppVesion);
                }
            }
            return needUpdateVersion;
        }
        /// <summary>
        /// load本系统已经安装的所有应用版本，用于全局依赖升级检测
        /// </summary>
        /// <param name="publishAppConfig"></param>
        public static List<PublishFileVs> LoadNowAppVersions(PublishAppConfig publishAppConfig)
        {
            List<PublishFileVs> allAppVersion = new List<PublishFileVs>();
            // errType is shared by all loads and never reset or returned. Apps whose version file
            // is missing or unreadable are simply left out.
            string errType = "";
            foreach (UpdateAppConfigMode config in publishAppConfig.UpdateAppConfigs)
            {
                string currentLevelVsFile = UpdateParamConfig.ParentDir + config.FolderName + "\\" + config.FolderName + UpdateParamConfig.VersionExtesion;
                if (File.Exists(currentLevelVsFile))
                {
                    //检测当前版本文件是否有异常
                    PublishFileVs currentLocalVersion = PublishFileVs.LoadSoftVersion(currentLevelVsFile, ref errType);
                    if (currentLocalVersion != null)
                        allAppVersion.Add(currentLocalVersion);
                }
            }
            return allAppVersion;
        }
        /// <summary>
        /// 获取当前本地运行的所有版本
        /// </summary>
        /// <param name="needUpdateApps"></param>
        /// <returns></returns>
        public static Dictionary<string, PublishFileVs> GetCurrentAllRunVersion(List<UpdateAppConfigMode> needUpdateApps)
        {
            // Results are keyed by FolderName, so two configs with the same folder name make
            // Dictionary.Add throw an ArgumentException.
            Dictionary<string, PublishFileVs> allAppVersion = new Dictionary<string, PublishFileVs>();

            foreach (UpdateAppConfigMode config in needUpdateApps)
            {

                string currentLevelVsFile = UpdateParamConfig.ParentDir + config.FolderName + "\\" + config.FolderName + UpdateParamConfig.VersionExtesion;
                PublishFileVs currentLocalVersion = null;
                string errMsg = "";
                // Missing or unreadable version files leave the app out of the dictionary, and
                // errMsg is discarded.
                if (File.Exists(currentLevelVsFile))
                {
                    //检测当前版本文件是否有异常
                    currentLocalVersion = PublishFileVs.LoadSoftVersion(currentLevelVsFile, ref errMsg);
                    if (currentLocalVersion != null)
                        allAppVersion.Add(config.FolderName, currentLocalVersion);
                }
            }
            return allAppVersion;
        }
        /// <summary>
        /// 备份: copies each app folder that the update replaces into the folder RollBack restores from
        /// </summary>
        public static void BuckUp(List<PublishFileVs> doUpdateVersions)
        {
            FolderOpHelper helper = new FolderOpHelper();
            // The folders are validated before any copy, the same way as in ApplyUpDateFile and
            // RollBack.
            CheckAppFolders(doUpdateVersions);
            foreach (PublishFileVs publishInfo in doUpdateVersions)
            {
                string srcDir = UpdateParamConfig.ParentDir + publishInfo.AppFolder;
                // Apps with no installed folder, such as newly added ones, get no backup.
                if (Directory.Exists(srcDir))
                    helper.CopyFolder(srcDir, UpdateParamConfig.BuckDir + publishInfo.AppFolder, "", "");
            }
        }
        /// <summary>
        /// 回滚
        /// </summary>
        /// <param name="doUpdateVersions"></param>
        public static void RollBack(List<PublishFileVs> doUpdateVersions)
        {
            LogManager.GetCurrentClassLogger().Info("开始回滚旧版本，请耐心等待......");
            FolderOpHelper helper = new FolderOpHelper();
            CheckAppFolders(doUpdateVersions);
            foreach (PublishFileVs publishInfo in doUpdateVersions)
            {
                string destDir = UpdateParamConfig.ParentDir + publishInfo.AppFolder;
                string srcDir = UpdateParamConfig.BuckDir + publishInfo.AppFolder;
                LogManager.GetCurrentClassLogger().Debug("开始回滚：" + srcDir + ",到目录" + destDir);
                // Copies the backup over the installed folder for each app, relying on BuckUp
                // having run and ApplyUpDateFile not yet having deleted BuckDir.
                helper.CopyFolder(srcDir, destDir, "", "");
                LogManager.GetCurrentClassLogger().Info("完成应用回滚："+publishInfo.SoftName);
            }
            LogManager.GetCurrentClassLogger().Info("回滚旧版本成功,因一些原因使得升级失败，您现在可以使用未升级的版本或重启程序再试尝试升级。");
        }
    }
}
