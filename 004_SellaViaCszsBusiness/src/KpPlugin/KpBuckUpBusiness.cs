/*
 * Backs up and restores the invoicing software's data folder. AutoBuckUpKp first checks that the
 * candidate folders are not in use. It then trims old backups under the system root's KpBuckUp
 * folder, checks free disk space and calls StartBuckUpKp. StartBuckUpKp copies setting files into
 * a SellaViaBuckUpSeting staging folder inside kpDir, then compresses each folder chosen by
 * GetNeedBuckDir into a timestamped backup folder as .kp7z archives. StartRestore extracts those
 * archives back into kpDir. Backups are serialized by a static lock, and each finished file is
 * reported through FileCopyProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util;
using System.Windows.Forms;
using SellaVia.Common.UpdateCore.Core;
using System.Data;
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Common.Util.Event;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Business.LauncherForm;

namespace SellaVia.Cszs.Business.KpPlugin
{
    /// <summary>
    /// 开票备份恢复类
    /// </summary>
    public class KpBuckUpBusiness
    {

        #region 备份还原业务
        /// <summary>
        /// Runs the automatic daily backup and returns a user-facing message: the busy-folder
        /// warning, a space or size error, a success text with the backup folder, or "" when there
        /// was nothing to back up or a backup already exists for today.
        /// </summary>
        public string AutoBuckUpKp(string kpDir)
        {

           //分析需要备份文件
            List<string> lst = GetNeedBuckDbDir(kpDir);

            foreach (string dir in lst)
            {
                // Any open file in any candidate folder aborts the whole backup before anything is
                // deleted or written.
                if (FolderHelper.IsDirFileUse(dir))
                {
  
                    return "目录中存在文件被打开的情况，请尝试关闭已经打开的程序或重启操作系统后再试！";
                }
            }

            FolderOpHelper fileFolderHelper = new FolderOpHelper();

            string persionKpBuckUpFile = StartFormPluginHost.GetSingleton().SystemConfig.SystemRootFolder + "\\KpBuckUp";
            if (!Directory.Exists(persionKpBuckUpFile))
            {
                Directory.CreateDirectory(persionKpBuckUpFile);
            }

            // Backup folder names are yyyyMMddHHmmss timestamps, so sorting by path puts them
            // oldest first.
            List<string> dirs =Directory.GetDirectories(persionKpBuckUpFile).ToList().OrderBy(p => p).ToList();
             
            // Deletes the oldest folders until five remain, so after the new backup at most six
            // exist; with eight folders, the three oldest are removed.
            while (dirs.Count > 5)
            {
                fileFolderHelper.DeleteDir(dirs[0], 200);
                dirs.RemoveAt(0);
            }


            //获取需要备份的文件夹
            List<string> lst1 = GetNeedBuckDbDir(kpDir);

            // The list is built again after old backups were pruned; if no subfolder holds .dat
            // files, the method returns "" and the disk check is skipped.
            if (lst1.Count == 0)
            {
                return "";
            }

            // Despite its name, this ends up holding the total size of the folders to be backed
            // up, not free space.
            long availableFreeSpace = 0;//事实上的可用空间大小

            string message = "";

            //检测磁盘是否安全
            string diskLogo = Application.StartupPath.Substring(0, 3);

            //计算需要空间的大小
            try
            {
                // A failure while measuring the folders is returned as a message rather than
                // thrown.
                availableFreeSpace = FolderHelper.GetDirectorysSize(lst1);
            }
            catch (Exception ex)
            {

                message = "检测升级可用空间异常：" + ex.Message;
                return message;
            }

            long needAvailableFreeSpace = 0;//需要可用空间的大小
            // Required space is the data size plus a 200 MB margin (209715200 = 200 × 1024 ×
            // 1024); for 50 MB of data, 250 MB must be free on the drive.
            needAvailableFreeSpace = 209715200L + availableFreeSpace; //200M 
            // diskLogo is the first three characters of the startup path, such as "C:\", so the
            // check is against the application's own drive, not necessarily the drive of kpDir.
            bool flag = CheckHelper.CheckAvailableFreeSpace(diskLogo, needAvailableFreeSpace, out long freeSpace);
            if (flag)
            {
                // An empty result means a backup for today already exists; the method then falls
                // through and returns the still-empty message.
                string resultDir = StartBuckUpKp(kpDir, persionKpBuckUpFile, true);
                if (!string.IsNullOrEmpty(resultDir))//得到备份目录成功的反馈
                {
                    return "开票软件自动备份成功！" + resultDir;
                }
            }
            else if (!string.IsNullOrEmpty(UpdateParamConfig.SystemNameChs))
            {
                // When the system name is empty, the failed space check yields an empty message,
                // indistinguishable from "nothing to do".
                message = UpdateParamConfig.SystemNameChs + "无法执行备份数据库" +
                                              "," + diskLogo + "盘还需要：" + FileHelper.GetDisFileSize(needAvailableFreeSpace) + "存储空间，请删除无用的文件后再试！";
            }
            //备份不成功的话，就直接提示备份

            return message;
        }
         

        /// <summary>
        /// 增加备份文件的逻辑特殊情况处理
        /// </summary>
        /// <returns></returns>
        public static List<string> GetNeedBuckDbDir(string kpDir)
        {
            // A missing data folder is created empty and reported as having nothing to back up.
            if (!Directory.Exists(kpDir))
            {
                Directory.CreateDirectory(kpDir);
                return new List<string>();
            }

            //遍历目录下的插件
            string[] dirs = Directory.GetDirectories(kpDir);

            List<string> lst = new List<string>();
            // Names to skip; unlike GetNeedBuckDir, the staging folder SellaViaBuckUpSeting is
            // also excluded here.
            string fileExtesion = "_skplog,hlp,log,SignLog,UpdateTmp,kjkp,SellaViaBuckUpSeting";
            //符合后缀名为 3.6.18或者3.6.5
            foreach (string dir in dirs)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(dir);
                // This is a substring test on the comma-joined text, so any folder whose name
                // occurs inside it (for example "Sign" or "kp") is also skipped.
                if (fileExtesion.IndexOf(directoryInfo.Name) >= 0)
                {
                    continue;
                }
                 
                // Only .dat files directly in the folder count; subfolders are not searched.
                string[] files = Directory.GetFiles(dir, "*.dat");
                if (files.Length == 0)
                {
                    continue;
                }

                lst.Add(dir);

            }


            return lst;
        }

        /// <summary>
        /// Chooses the folders that StartBuckUpKp compresses. Unlike GetNeedBuckDbDir, it includes
        /// the SellaViaBuckUpSeting staging folder when that folder holds any file, and it expects
        /// kpDir to exist.
        /// </summary>
        public static List<string> GetNeedBuckDir(string kpDir)
        {
            //遍历目录下的插件
            string[] dirs = Directory.GetDirectories(kpDir);

            List<string> lst = new List<string>();

            string fileExtesion = "_skplog,hlp,log,SignLog,UpdateTmp,kjkp";


            //符合后缀名为 3.6.18或者3.6.5
            foreach (string dir in dirs)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(dir); 

                // Same substring exclusion as in GetNeedBuckDbDir.
                if (fileExtesion.IndexOf(directoryInfo.Name) >= 0)
                {
                    continue;
                }
                if ("SellaViaBuckUpSeting" == directoryInfo.Name)
                {
                    string[] files = Directory.GetFiles(dir);
                    if (files.Length == 0)
                    {
                        continue;
                    }
                    lst.Add(dir);

                }
                else
                {
                    string[] files = Directory.GetFiles(dir, "*.dat");
                    if (files.Length == 0)
                    {
                        continue;
                    }
                    lst.Add(dir);

                }



            }


            return lst;
        }


        /// <summary>
        /// 是否需要备份
        /// </summary>
        /// <returns></returns>
        public static bool IsNeedBuckUp(string persionKpBuckUpFile)
        {

            if (!Directory.Exists(persionKpBuckUpFile))
            {
                Directory.CreateDirectory(persionKpBuckUpFile);
                return true;
            }

            string nowtoDay = DateTime.Now.ToString("yyyyMMdd");
            foreach (string dir in Directory.GetDirectories(persionKpBuckUpFile))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(dir);

                if (directoryInfo.Name.IndexOf(nowtoDay) >= 0)//存在文件
                {

                    // A dated folder without archives, for example from an interrupted run, does
                    // not count as today's backup.
                    if (Directory.GetFiles(dir, "*.kp7z").Length == 0)
                    {
                        continue;//未查询到文件，可能为了文件移动，查询别的文件，若没有则容易导致误判
                    }
                    else
                    {
                        return false;
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Used to clear the staging folder before it is refilled.
        /// </summary>
        private FolderOpHelper fileFolderHelper = new FolderOpHelper();

        /// <summary>
        /// Static, so backups started from different instances still run one at a time.
        /// </summary>
        public static object lockerHelper = new object();
        /// <summary>
        /// Performs one backup and returns the new timestamped folder path, or "" when kpDir is
        /// missing or, for automatic runs, today's backup already exists.
        /// </summary>
        public string StartBuckUpKp(string kpDir, string persionKpBuckUpFile, bool isAutoBuck)
        {
            lock (lockerHelper)
            {
                if (!Directory.Exists(kpDir))
                {
                    return "";
                }

                if (isAutoBuck)
                {
                    if (!IsNeedBuckUp(persionKpBuckUpFile))
                    {
                        return "";//今天已经备份过了
                    }
                }
                if (!Directory.Exists(persionKpBuckUpFile))
                {
                    Directory.CreateDirectory(persionKpBuckUpFile);
                }



                string sellaviaBuckUpSeting = kpDir + "\\" + "SellaViaBuckUpSeting";

                DirectoryInfo di2 = new DirectoryInfo(sellaviaBuckUpSeting);

                if (di2.Exists)
                {
                    // Clears the staging folder so settings from an earlier run cannot end up in
                    // this backup.
                    fileFolderHelper.DeleteFileByDirectory(new DirectoryInfo(sellaviaBuckUpSeting));
                }
                // Refresh is needed because DirectoryInfo caches Exists from before the delete.
                di2.Refresh();
                if (!di2.Exists)
                {
                    Directory.CreateDirectory(sellaviaBuckUpSeting);
                }


                // Only the file names are used from the settings folder; each file is copied from
                // kpDir under the same name when it exists there.
                List<string> lstSkpSeting = Directory.GetFiles(CszsParamConfig.KpKpSetingFileDir).ToList();

                List<string> kpInfs = Directory.GetFiles(kpDir, "*.inf").ToList();
                // The .inf files found in kpDir are added with their full paths; rebuilding
                // sourceFile from the file name gives the same path.
                if (kpInfs.Count > 0)//非高级开票模式，以.inf结尾的文件。是tax软件使用的控制ocx的配置 
                {
                    lstSkpSeting.AddRange(kpInfs);
                }
                foreach (string file in lstSkpSeting)//重要设置文件、开票设置文件的备份
                {
                    string fileName = System.IO.Path.GetFileName(file);
                    //存在同名文件
                    string sourceFile = kpDir + "\\" + fileName;
                    if (!File.Exists(sourceFile))
                    {
                        continue;
                    }

                    //同级目录拷贝
                    string targetFile = sellaviaBuckUpSeting + "\\" + fileName;
                    // The copy goes to a .huyoutemp file first and is renamed only after it
                    // completes, so the target name never refers to a partly written file.
                    string tmpFile = sellaviaBuckUpSeting + "\\" + fileName + ".huyoutemp";

                    if (File.Exists(tmpFile))//删除可能出现的中间临时文件
                    {
                        File.Delete(tmpFile);
                    }

                    //拷贝临时文件
                    File.Copy(sourceFile, tmpFile);
                    //删除可能存在的目标文件
                    File.Delete(targetFile);
                    //目标临时的文件改为正式文件名称
                    File.Move(tmpFile, targetFile);

                    //触发一次拷贝事件
                    if (this.FileCopyProgressChanged != null)
                    {
                        this.FileCopyProgressChanged(this, new OpFileEventArgs(targetFile));
                    }
                }


                //获取需要备份的文件夹
                List<string> lst = GetNeedBuckDir(kpDir);

                // This timestamp names the backup folder and is what the pruning in AutoBuckUpKp
                // sorts on.
                string curDirtimeStr = DateTime.Now.ToString("yyyyMMddHHmmss");

                string curBuckDir = persionKpBuckUpFile + "\\" + curDirtimeStr;
                //压缩文件
                foreach (string dir in lst)
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(dir);
                    // Each folder becomes "<name>.kp7z" inside the timestamp folder and is written
                    // under a .CszsKpTemp name until compression finishes.
                    string newTempFil = persionKpBuckUpFile + "\\" + curDirtimeStr + "\\" + directoryInfo.Name + ".kp7z.CszsKpTemp";
                    string newFile = persionKpBuckUpFile + "\\" + curDirtimeStr + "\\" + directoryInfo.Name + ".kp7z";

                    if (!Directory.Exists(Path.GetDirectoryName(newTempFil)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(newTempFil));
                    }
                    if (File.Exists(newTempFil))
                    {
                        File.Delete(newTempFil);
                    }
                    NLog.LogManager.GetCurrentClassLogger().Info("开始备份文件夹..." + dir + "," + newTempFil);

                    //创建压缩目录
                    compressorExtract.CompressDirectory(dir, newTempFil);
                    // A leftover archive with the same name is replaced by the new one.
                    if (File.Exists(newFile))
                    {
                        File.Delete(newFile);
                    }
                    File.Move(newTempFil, newFile);

                    //触发一次一次备份事件
                    if (this.FileCopyProgressChanged != null)
                    {
                        this.FileCopyProgressChanged(this, new OpFileEventArgs(newFile));
                    }
                }

                //备份时候的备份文件
                try
                {
                    // Clears the staging folder under the application directory after the backup;
                    // any exception here is ignored so a successful backup is still returned.
                    fileFolderHelper.DeleteFileByDirectory(new DirectoryInfo(CszsParamConfig.KpAppDir + "\\" + "SellaViaBuckUpSeting"));
                }
                catch (Exception ep)
                {

                }

                // Returned even when no folder was archived, in which case the folder may never
                // have been created.
                return curBuckDir;

            }



        }

        /// <summary>
        /// Raised once per copied settings file and once per finished archive, with the target
        /// path; during restore it carries the archive path.
        /// </summary>
        public event EventHandler<OpFileEventArgs> FileCopyProgressChanged;//进度条的处理
        #endregion
        private CompressorExtractHelper compressorExtract = new CompressorExtractHelper();
        /// <summary>
        /// Extracts each .kp7z archive in buckUpDir into kpDir and returns the archive paths joined
        /// by commas, newest-enumerated first; for a.kp7z then b.kp7z the result is
        /// "b.kp7z-path,a.kp7z-path,".
        /// </summary>
        public string StartRestore(string kpDir, string buckUpDir, out string result)
        {
            result = "";
            NLog.LogManager.GetCurrentClassLogger().Info("开始还源备份目录：" + kpDir);
             
            //获取需要还原的备份文件
            string[] buckPersonDirs = Directory.GetFiles(buckUpDir, "*.kp7z");

            foreach (string dir in buckPersonDirs)
            {
                string dirName = System.IO.Path.GetFileNameWithoutExtension(dir);
                // Archives named kjkp are skipped during restore.
                if (dirName == "kjkp") continue;

                //待解压的文件夹
                if ("SellaViaBuckUpSeting" == dirName)
                {
                    // The staging archive is unpacked into kpDir itself, so the setting files
                    // return to their original place beside the data folders.
                    compressorExtract.ExtractFiles(dir, kpDir, UpdateParamConfig.ExtractTempExtesion, false);
                }
                else
                {
                    // Every other archive is unpacked into a subfolder of kpDir named after the
                    // archive.
                    compressorExtract.ExtractFiles(dir, kpDir + "\\" + dirName, UpdateParamConfig.ExtractTempExtesion, false);
                }
                if (this.FileCopyProgressChanged != null)
                {
                    this.FileCopyProgressChanged(this, new OpFileEventArgs(dir));
                }
                result = dir + "," + result;

            }
            return result;
        }


        public static void MoveDataToCszs(string oldkpDir, string targetKpdir, FolderOpHelper fileFolderHelper)
        {

            // Copies the old data folder into the target, passing a comma-separated list of names
            // to exclude.
            fileFolderHelper.CopyFolder(oldkpDir, targetKpdir, "_skplog,log,SignLog,SellaViaBuckUpSeting", "");

        }



    }
}
