/*
 * Runs the download step of the update flow. It works out which update files need fetching,
 * downloads each one as a compressed archive over FTP, checks the archive's MD5, unpacks it next
 * to the target, and then moves the context on to the file-check step. QueryNeedDownFiles builds
 * one copy per version that carries the files to fetch, Handle walks those copies in order, and
 * StartDown runs the retries for each file. CurrentPublishFileVs is shared state: Handle sets it
 * before each version, and StartDown and both FtpClient event handlers write progress and messages
 * into it.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
using System;
using System.ComponentModel;
using SellaVia.NetSocket.Util.DotNetFtpLib;
using System.IO;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;
using NLog;
using SellaVia.Common.Util.CreateHelper;
using System.Threading;
namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 下载更新包
    /// </summary>
    public class DownUpdateFilesHandler : AbstractStateHandler
    {
        /// <summary>
        /// FTP下载类
        /// </summary>
        [JsonIgnore]
        FtpClient ftpClient = null;
        /// <summary>
        /// 日志对象
        /// </summary>
        [JsonIgnore]
        public Logger Logger = null;
        /// <summary>
        /// 尝试下载最大次数
        /// </summary>
        private volatile int _maxTryCount = 2;
        /// <summary>
        /// Fixes this handler's step id at 30 and its display name. Logger is excluded from JSON
        /// and starts as null, so it is filled here.
        /// </summary>
        public DownUpdateFilesHandler() {
            this.StateHandlerClassType = this.GetType().FullName;
            this.StateStepId = 30;
            this.StepName = "下载升级补丁";
            Logger = LogManager.GetCurrentClassLogger();
        }
        /// <summary>
        /// 查询需要下载的文件
        /// </summary>
        /// <param name="downStateContext"></param>
        public BindingList<PublishFileVs> QueryNeedDownFiles(DownloaderStateContext downStateContext)
        {
            // Makes one CloneMain copy per new version and adds to it the files that pass the path
            // and fingerprint checks, with their local and FTP locations filled in. Every version
            // gets an entry in the result even when none of its files are added, so callers must
            // count files rather than versions.
            string downFileDir = "";
            string downFileName = "";
            string ftpDownFolder = "";
            BindingList<PublishFileVs> downPublishFiles = new BindingList<PublishFileVs>();
            foreach (PublishFileVs tempPublishFile in downStateContext.SystemLoadVersion.AllSysNewVesions)
            {
                PublishFileVs downloadPublishFile = tempPublishFile.CloneMain();
                downPublishFiles.Add(downloadPublishFile);
                foreach (DownFile tempDownFile in tempPublishFile.UpdateFileList)
                {
                    // The path is built by plain string concatenation, so a separator must come
                    // from one of the two values; for example, D:\Down\ plus bin\a.dll gives
                    // D:\Down\bin\a.dll.
                    string tempLocalFilePath = UpdateParamConfig.DownDir + tempDownFile.RelativePath;
                    // Entries whose RelativePath climbs out of the download directory, such as
                    // ..\x.dll, are left out, so nothing is written outside that directory.
                    if (!IsInsideDownDir(tempLocalFilePath))
                    {
                        Logger.Warn("更新文件路径不在下载目录内，跳过:" + tempDownFile.RelativePath);
                        continue;
                    }
                    downFileDir = Path.GetDirectoryName(tempLocalFilePath);
                    downFileName = Path.GetFileName(tempLocalFilePath);

                    //本地文件与服务器文件指纹相同不下载
                    if (AutoUpdateHelper.CheckFileNeedDown(tempDownFile.RelativePath, tempDownFile.FileMd5))
                    {
                        // A true result from CheckFileNeedDown skips the file, so it is neither
                        // counted nor fetched.
                        continue;
                    }

                    // The local directory is created up front so the later download and extraction
                    // have a folder to write into.
                    if (!Directory.Exists(downFileDir))
                    {
                        Directory.CreateDirectory(downFileDir);
                    }
                    // Removes the file name and the one separator before it to get the remote
                    // sub-folder; for example, bin\a.dll (length 9) minus a.dll (5) minus 1 keeps
                    // the first 3 characters, bin, which becomes
                    // FtpBaseUrl/PublishVersionFolder/bin.
                    string ftpTempFilePath = tempDownFile.RelativePath.Substring(0, tempDownFile.RelativePath.Length - downFileName.Length - 1);
                    ftpDownFolder = downStateContext.FtpBaseUrl + "/" + tempPublishFile.PublishVersionFolder + "/" + ftpTempFilePath.Replace("\\", "/");
                    //在原来tempDownFile添加路径信息
                    tempDownFile.LocalDirectory = downFileDir;
                    // The same DownFile object is then added to the copy, so the source version
                    // list and the result share these values.
                    tempDownFile.LocalFilename = downFileName;
                    tempDownFile.FtpDownFolder = ftpDownFolder;
                    tempDownFile.RemoteFilename = downFileName;

                    downloadPublishFile.UpdateFileList.Add(tempDownFile);
                    // Counts add up per version; for example, two files with File7zSize 100 and
                    // 250 give NeedDownFileCount 2 and NeedDownSize 350, which are the sizes of
                    // the archives.
                    downloadPublishFile.NeedDownFileCount = downloadPublishFile.NeedDownFileCount + 1;
                    downloadPublishFile.NeedDownSize = tempDownFile.File7zSize + downloadPublishFile.NeedDownSize;
                }
            }

            return downPublishFiles;
        }
        /// <summary>
        /// 判断本地文件路径是否位于下载目录内
        /// </summary>
        /// <param name="localFilePath"></param>
        /// <returns></returns>
        private static bool IsInsideDownDir(string localFilePath)
        {
            // Both paths are resolved to absolute form so that .. segments collapse before the
            // compare. An empty DownDir falls back to the current directory, which is also where a
            // bare RelativePath resolves. Any exception during resolution counts as outside.
            try
            {
                string baseDir = string.IsNullOrEmpty(UpdateParamConfig.DownDir)
                    ? Directory.GetCurrentDirectory()
                    : Path.GetFullPath(UpdateParamConfig.DownDir);
                // The trailing separator stops a sibling folder with the same prefix from passing:
                // D:\Down\ is not a prefix of D:\Download\a.dll, but a bare D:\Down would be.
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDir += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(localFilePath);
                return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 开始下载文件
        /// </summary>
        /// <param name="downStateContext"></param>
        public override void Handle(DownloaderStateContext downStateContext)
        {
            // Steps in order: build the list, jump to the check step if nothing is needed,
            // otherwise download every file with one client and move on only if all of them
            // succeeded.
            downStateContext.Logger.Debug("开始下载升级包");
            BindingList<PublishFileVs> downPublishFiles = QueryNeedDownFiles(downStateContext);
            // Files are counted across all versions because versions with no files still appear in
            // the list.
            int needDownFileCount = 0;
            foreach (PublishFileVs tempPublishFileVs in downPublishFiles)
            {
                foreach (LocalFile DownFiles in tempPublishFileVs.UpdateFileList)
                {
                    needDownFileCount++;
                }
            }
            // With nothing to fetch, no FTP client is created; the stop event is raised and the
            // context goes straight to CheckFileHandler.
            if (needDownFileCount == 0)
            {
                downStateContext.RiseStopDownUpdateFileEvent();
                this.Logger.Info("完成下载...");
                downStateContext.SetStateHandler(new CheckFileHandler());
                return;
            }

            // One client serves the whole run. Its two event handlers write progress and
            // completion details into CurrentPublishFileVs.
            ftpClient = new FtpClient();
            ftpClient.Host = downStateContext.IP;
            ftpClient.UserName = downStateContext.UserName;
            ftpClient.Password = downStateContext.Password;
            ftpClient.Port = downStateContext.Port;
            ftpClient.UsePassive = downStateContext.UsePassive;
            ftpClient.TimeOut = UpdateParamConfig.FtpDownFileTimeOut;
            ftpClient.DownloadProgressChanged += ftpClient_DownloadProgressChanged;
            ftpClient.DownloadFileCompleted += ftpClient_DownloadFileCompleted;
            // The list is stored on the context before the start event is raised, so it can
            // already be read there when that event fires.
            downStateContext.DownPublishFiles = downPublishFiles;

            downStateContext.RiseStartDownUpdateFileEvent();
            int finishCounnt = 0;

            foreach (PublishFileVs tempPublishFile in downPublishFiles)
            {
                // This must be set before StartDown runs, because StartDown and the progress
                // handler both write into it.
                CurrentPublishFileVs = tempPublishFile;
                foreach (LocalFile tempDownFile in tempPublishFile.UpdateFileList)
                {
                    Thread.Sleep(10);
                    // StartDown returns false after its retries run out or after an extraction
                    // error. That file is then not counted, and the loop goes on to the next file.
                    if (StartDown(tempDownFile))
                    {
                        finishCounnt++;
                        CurrentPublishFileVs.CurrentFinishDownFileCount++;
                        CurrentPublishFileVs.ChangeTotalPrecent();
                    }
                }
            }

            // The client is aborted and dropped after every file has been tried, whatever the
            // outcome, so the next Handle call builds a new one.
            ftpClient.Abort();
            ftpClient = null;
            downStateContext.RiseStopDownUpdateFileEvent();
            //下载完成
            if (needDownFileCount == finishCounnt)
            {
                // For example, 5 files needed and 5 finished moves on to CheckFileHandler; 5
                // needed and 4 finished logs 1 unfinished.
                this.Logger.Info("更新文件下载完成");
                downStateContext.SetStateHandler(new CheckFileHandler());
            }
            else
            {
                // On partial failure SetStateHandler is not called; only IsBusy is cleared.
                this.Logger.Info("下载失败..." + "多次尝试，还有" + (needDownFileCount - finishCounnt) + "个文件未完成下载");
                downStateContext.IsBusy = false;
                return;
            }
        }
        /// <summary>
        /// 当前的版本对象
        /// </summary>
        private PublishFileVs CurrentPublishFileVs { get; set; }
        /// <summary>
        /// 开始下载并判断文件完整性返回是否完整
        /// </summary>
        /// <param name="downUpdateFile">下载文件</param>
        /// <returns></returns>
        public bool StartDown(LocalFile downUpdateFile)
        {
            // The cast depends on every entry being a DownFile, which holds for lists built by
            // QueryNeedDownFiles. Each loop pass is one attempt: clear leftovers, download or
            // resume the archive into a temp file, check its MD5, then rename and extract it.
            DownFile downFile = (DownFile)downUpdateFile;
            CompressorExtractHelper compressorExtractHelper = new CompressorExtractHelper();
            //设置当前下载文件信息
            CurrentPublishFileVs.CurrentDownFile = downUpdateFile; ;
            // Records the file being transferred on the shared version object before any transfer
            // starts.
            CurrentPublishFileVs.CurrentDownFileSize = downUpdateFile.File7zSize;
            CurrentPublishFileVs.CurrentDownFileName = downFile.LocalFilename;
            bool isSuccess = false;
            // tryCount counts failed attempts. With _maxTryCount at 2, failures 1 and 2 retry and
            // failure 3 ends the loop, so there are at most three attempts.
            int tryCount = 0;
            while (true)
            {
                //本地目录创建，如果源文件有，说明解压失败
                string localTemp7ZFilePath = downFile.GetlocalFilePath() + UpdateParamConfig.Compressor7ZExtesion;
                string localFilePath = downFile.GetlocalFilePath();
                string localDownFilePath = downFile.GetlocalDownTempFilePath();
                // Stale archive and extracted files are removed, but the partial temp download is
                // kept so it can be resumed. Clearing the archive path also keeps File.Move below
                // from meeting an existing destination.
                FileHelper.DeleteFile(localTemp7ZFilePath);
                FileHelper.DeleteFile(localFilePath);

                string ftpError = "";
                //下载文件到downFilePath
                if (File.Exists(localDownFilePath))
                {
                    // A temp file left by an earlier attempt is continued rather than fetched
                    // again.
                    CurrentPublishFileVs.TipMsg = "继续下载";
                    Logger.Trace("继续下载:" + downFile.FtpDownFolder + downFile.RemoteFilename);
                    //下载7z文件后，解压7z
                    isSuccess = ftpClient.DownloadResume(downFile.LocalDirectory,
                   downFile.LocalTempFilename(),
                   downFile.FtpDownFolder,
                   downFile.RemoteFilename + UpdateParamConfig.Compressor7ZExtesion, out ftpError);
                }
                else
                {
                    // Without a temp file the whole archive, RemoteFilename plus the 7z extension,
                    // is fetched and saved under LocalTempFilename().
                    CurrentPublishFileVs.TipMsg = "开始下载";
                    Logger.Trace("开始下载:" + downFile.FtpDownFolder + downFile.RemoteFilename);
                    //下载7z文件后，解压7z
                    isSuccess = ftpClient.Download(downFile.LocalDirectory,
                    downFile.LocalTempFilename(),
                    downFile.FtpDownFolder,
                    downFile.RemoteFilename + UpdateParamConfig.Compressor7ZExtesion, out ftpError);

                }
                if (!isSuccess)//下载失败
                {
                    // A failed transfer leaves any partial temp file in place, so the next attempt
                    // resumes from it unless the completion handler has deleted it.
                    CurrentPublishFileVs.TipMsg = "下载失败" + downFile.LocalFilename + "\r\n" + ftpError;
                    Logger.Debug("下载失败:" + downFile.FtpDownFolder + downFile.RemoteFilename + "\r\n" + ftpError);

                }
                else //下载并没有失败，但是可能存在创建文件夹等失败
                {
                    Logger.Debug("下载:" + downFile.FtpDownFolder + downFile.RemoteFilename + "\r\n" + ftpError);
                    //下载完成后，判断文件完整性
                    if (File.Exists(localDownFilePath) && CheckHelper.GetMd5HashFromFileWithTryCatch(localDownFilePath) == downUpdateFile.File7zMd5)
                    {
                        // The MD5 compared is File7zMd5, the hash of the archive. Only a matching
                        // archive is renamed to the .7z path and extracted into its own directory.
                        File.Move(localDownFilePath, localTemp7ZFilePath);
                        string localDir = Path.GetDirectoryName(localTemp7ZFilePath);

                        // An extraction exception deletes the archive and leaves the loop at once
                        // with false, without any further retries.
                        try
                        {
                            //解压错误原因可能需要高级权限
                            compressorExtractHelper.ExtractFiles(localTemp7ZFilePath, localDir, UpdateParamConfig.ExtractTempExtesion);
                        }
                        catch (System.Exception ex)
                        {
                            Logger.Warn("解压文件异常:" + localTemp7ZFilePath + "\r\n" + ex.Message);
                            FileHelper.DeleteFile(localTemp7ZFilePath);
                            isSuccess = false;
                            break;
                        }

                        // After a good extraction the archive is removed, so only the extracted
                        // output remains.
                        FileHelper.DeleteFile(localTemp7ZFilePath);
                        CurrentPublishFileVs.TipMsg = "下载完成" + ftpError;
                        Logger.Trace("下载完成:" + localTemp7ZFilePath);
                        isSuccess = true;
                        break;
                    }
                    else
                    {
                        // On an MD5 mismatch the temp download is deleted, so the next attempt
                        // starts from scratch instead of resuming bad data.
                        CurrentPublishFileVs.TipMsg = "验证失败" + downFile.LocalFilename + "\r\n" + ftpError;
                        Logger.Debug("ftp验证失败" + localTemp7ZFilePath + ",正确的MD5:" + downUpdateFile.FileMd5);
                        FileHelper.DeleteFile(localDownFilePath);
                    }
                }
                tryCount++;

                if (tryCount <= _maxTryCount)
                {
                    Logger.Trace("重试下载更新文件..." + localTemp7ZFilePath);
                }
                else
                {
                    Logger.Trace("多次尝试，下载更新文件失败...:" + localTemp7ZFilePath);
                    isSuccess = false;
                    break;
                }
            }

            return isSuccess;
        }
        /// <summary>
        /// 下载进度段前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ftpClient_DownloadProgressChanged(object sender, DownloadProgressChangedLibArgs e)
        {
            // Overwrites the current file's percentage on the shared version object; the cast to
            // long drops any fraction, so 42.7 is stored as 42.
            CurrentPublishFileVs.CurrentDownPrecent = (long)e.Procent;
        }
        /// <summary>
        /// 一个文件是否下载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ftpClient_DownloadFileCompleted(object sender, DownloadFileCompletedEventLibArgs e)
        {
            // This handler only logs and deletes; StartDown's success comes from the client's
            // return value, not from this event.
            if (e.WebException != null)
            {
                Logger.Debug(e.TransmissionState + ",下载出错，" + e.WebException.Message);
            }
            else if (e.Exception != null)
            {
                Logger.Debug(e.TransmissionState + "，在下载某个文件完成时出现了异常" + e.Exception.Message);
            }
            // In the WindowsApiFile state the file at e.FilePath is deleted, so a later attempt
            // cannot resume from that file.
            if (e.TransmissionState == SellaVia.NetSocket.Util.DotNetFtpLib.Helper.TransmissionState.WindowsApiFile)//因为下载文件比服务器的大，远程文件小进入这里
            {
                Logger.Debug(e.TransmissionState + "，删除本地比远程大的文件：" + e.FilePath);
                FileHelper.DeleteFile(e.FilePath);
            }
        }
    }
}
