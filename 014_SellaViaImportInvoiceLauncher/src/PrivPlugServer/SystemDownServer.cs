/*
 * Plugin that handles file-download requests from the event broker and reports progress, size,
 * state and completion back through its events. Each request carries a SingleFileDownMode that
 * holds the shared per-file state. LockHelper serializes work on the item, IsStart marks a running
 * transfer, FileSize and DownPrecent track progress, and TipMsg holds the last message. DownFile
 * picks FTP or HTTP, and the progress callbacks write a config file beside the target on the first
 * progress. DownFinish publishes completion only when the final file and that config file both
 * exist, then deletes the config.
 */
using System;
using System.IO;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Common.ExtendUtil;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.NetSocket.Util.DotNetHttpLib;
using System.Collections.Generic;
using SellaVia.NetSocket.Util.DotNetFtpLib;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.NetSocket.Util.Helper;

namespace SellaVia.ImportInvoiceLauncher.PrivPlugServer
{
    [PluginInfo("文件下载服务", PluginType.Internal, "1.0.0.0", "dev", loadOrder: 1, skipLoad: true)]
    public class SystemDownServer : IPubServerPlugin,
        ISubscriberRequestDownFile, ISubscriberRequestContinueDownFile,
        ISubscriberRequestAgainDownFileDownFile, ISubscriberRequestRemoveDownFileDownFile,
        IRegisterEvent, IPublisherDownFilePercentage, ISubscriberRequestFileSize, IPublisherReplyFileSize, IPublisherDownStateChange, IPublisherDownFinish
    {
        #region plugin

        public SystemDownServer()
        {

        }

        /// <summary>
        ///     插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }

        /// <summary>
        ///     插件宿主
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }

        public bool IsExit()
        {
            return true;
        }

        public void Start()
        {

        }

        public void Stop()
        {

        }

        #endregion

        #region down file

        public void HandleRequestDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs)
        {
            DownFile(eventArgs.Data.Message);
        }

        /// <summary>
        /// Entry point shared by the new, continue and again-download handlers. It holds LockHelper
        /// for the whole transfer, so a concurrent request for the same item waits instead of
        /// running twice. Any exception is swallowed after IsStart is cleared.
        /// </summary>
        public void DownFile(SingleFileDownMode singleFileDown)
        {
            lock (singleFileDown.LockHelper)
            {
                try
                {
                    // A download that is already complete is reported as 100 percent and not
                    // fetched again. CheckState publishes a state change in both cases.
                    if (CheckState(singleFileDown))
                    {
                        singleFileDown.DownPrecent = 100;
                        return;
                    }

                    // A true IsStart marks a transfer as running, so this request returns without
                    // doing anything.
                    if (singleFileDown.IsStart)
                    {
                        return;
                    }

                    singleFileDown.IsStart = true;

                    if (singleFileDown.UrlType == UrlType.FTP)
                    {
                        DownFtpFile(singleFileDown);
                    }
                    else
                    {
                        DownHttpFile(singleFileDown);
                    }

                    //强制检查，终结之
                    CheckState(singleFileDown);


                    // IsStart is cleared on both the normal path and the exception path so that
                    // later requests for this item can start again.
                    singleFileDown.IsStart = false;
                }
                catch (Exception)
                {
                    singleFileDown.IsStart = false;
                }
            }
        }

        /// <summary>
        /// The result comes from SystemDownHelper.CheckDownFile with the temp and config
        /// extensions. The state-change event is raised whether or not the file is complete.
        /// </summary>
        public bool CheckState(SingleFileDownMode singleFileDown)
        {
            var checkResult = SystemDownHelper.CheckDownFile(singleFileDown, UpdateParamConfig.DownTempExtesion,
                UpdateParamConfig.DownCfgExtesion);
            if (RequestDownStateChangeEvent != null)
            {
                RequestDownStateChangeEvent.Invoke(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(singleFileDown)));
            }
            return checkResult;
        }

        /// <summary>
        /// Downloads one FTP file into SaveFileDir under a temp name and renames it when the
        /// download succeeds. Paths are built by plain concatenation, so SaveFileDir must already
        /// end with a path separator.
        /// </summary>
        public void StartDownFile(FtpClient ftpClient, SingleFileDownMode appMode)
        {
            // Up to three passes. After a success, the next pass finds the final file and returns
            // at once. After a failure, the client's state text is kept in TipMsg, and the next
            // pass resumes from the temp file if one was left.
            for (int i = 0; i < 3; i++)//失败后下载3次
            {
                string state = "";
                var SavePath = appMode.SaveFileDir;
                ftpClient.CurrentDownTag = appMode;
                var tempName = appMode.SaveFileName + @UpdateParamConfig.DownTempExtesion;
                var sourceFile = appMode.DownFileName;
                var tempFile = SavePath + tempName;
                var file = SavePath + appMode.SaveFileName;
                // A final file that already exists counts as finished; its size and content are
                // not checked.
                if (File.Exists(file))
                {
                    appMode.TipMsg = "下载完成";
                    appMode.IsDownFinish = true;
                    return;
                }
                NLog.LogManager.GetCurrentClassLogger().Debug("下载:" + appMode.DownFileUrl);
                bool result = false;
                // An existing temp file means an earlier attempt stopped partway, so the transfer
                // resumes instead of starting over.
                if (File.Exists(tempFile))
                {
                    result = ftpClient.DownloadResume(SavePath, tempName, appMode.DownFileUrlDir,
                        sourceFile, out state);
                }
                else
                {
                    result = ftpClient.Download(SavePath, tempName, appMode.DownFileUrlDir,
                           sourceFile, out state);
                }
                   
                if (result)
                {
                    //移动到真实的文件部分
                    if (File.Exists(file))
                    {
                        // File.Move throws if the destination exists, so any old final file is
                        // removed first.
                        File.Delete(file);
                    }
                    File.Move(tempFile, file);
                    appMode.TipMsg = "下载完成";
                    appMode.IsDownFinish = true;
                }
                else
                {//下载失败
                    appMode.TipMsg = state;
                }
            }
        }

        public void HandleRequestContinueDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs)
        {
            SingleFileDownMode appMode = eventArgs.Data.Message;
            DownFile(appMode);
        }

        /// <summary>
        /// Host, credentials, port and passive mode come from PluginHost.PublishAppConfig, so
        /// PluginHost must be set before any FTP download. Taking LockHelper again here does not
        /// deadlock, because a C# lock is re-entrant on the thread that already holds it from
        /// DownFile.
        /// </summary>
        public void DownFtpFile(SingleFileDownMode singleFileDown)
        {
            var needConfigEntity = PluginHost.PublishAppConfig;
            lock (singleFileDown.LockHelper)
            {
                var ftpClient = new FtpClient();
                singleFileDown.DownHandTag = ftpClient;
                ftpClient.Host = needConfigEntity.IP;
                ftpClient.UserName = needConfigEntity.UserName;
                ftpClient.Password = needConfigEntity.Password;
                ftpClient.Port = needConfigEntity.Port;
                ftpClient.UsePassive = needConfigEntity.UsePassive;
                ftpClient.TimeOut = UpdateParamConfig.FtpDownFileTimeOut;
                // The progress handler finds the item through CurrentDownTag, which StartDownFile
                // sets before each transfer.
                ftpClient.DownloadProgressChanged += FtpClient_DownloadProgressChanged;
                StartDownFile(ftpClient, singleFileDown);
                // The client is aborted once the passes are done; DownFinish then decides whether
                // completion is published.
                ftpClient.Abort();

                DownFinish(singleFileDown);
            }

        }

        public void DownHttpFile(SingleFileDownMode singleFileDown)
        {
            lock (singleFileDown.LockHelper)
            {
                // RequestFileSize is tried up to three times, and -1 marks a failed lookup. If all
                // three tries fail, the size check below is skipped and the download still goes
                // ahead.
                long fileSize = 0;

                for (int i = 0; i < 3; i++)
                {
                    fileSize = HttpDownLoadFile.RequestFileSize(singleFileDown.DownFileUrl);

                    if (fileSize != -1)
                    {
                        break;
                    }
                }

                // If the bytes held locally exceed the remote size, the partial files no longer
                // match the source. They are deleted so the download restarts from zero. A local
                // size of 0 means nothing was received yet and skips this check.
                if (fileSize != -1 && singleFileDown.FileSize > fileSize && singleFileDown.FileSize != 0)
                {//远程文件大小和本地文件大小 文件不相同
                    SystemDownHelper.DeleteDownFile(singleFileDown, UpdateParamConfig.DownTempExtesion,
                        UpdateParamConfig.DownCfgExtesion);
                    // After the reset, FileSize holds the remote size instead of the old local
                    // byte count.
                    singleFileDown.FileSize = fileSize;
                }

                var httpDownLoad = new HttpDownLoadFile();
                httpDownLoad.CurrentDownTag = singleFileDown;
                singleFileDown.DownHandTag = httpDownLoad;
                httpDownLoad.DownloadProgressChanged += HttpDownLoad_DownloadProgressChanged;

                // SimpleDownload is called once per pass, three passes in all. An exception on a
                // pass only records its message in TipMsg.
                for (int i = 0; i < 3; i++)
                {//失败后下载3次
                    try
                    {
                        var url = singleFileDown.DownFileUrl;
                        // Unlike the FTP path, a backslash is inserted here between SaveFileDir
                        // and SaveFileName.
                        var file = singleFileDown.SaveFileDir + "\\" + singleFileDown.SaveFileName;
                        httpDownLoad.SimpleDownload(url, file, UpdateParamConfig.DownTempExtesion);
                    }
                    catch (Exception ex)
                    {
                        singleFileDown.TipMsg = ex.Message;
                    }
                }

                //强制检查，终结之
                DownFinish(singleFileDown);
            }
        }

        #endregion

        #region again down file

        /// <summary>
        /// Restarts from scratch. The request is ignored while a transfer is marked as running;
        /// otherwise the item is stopped, its temp and config files are deleted, and it is
        /// downloaded again.
        /// </summary>
        public void HandleRequestAgainDownFileDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs)
        {
            SingleFileDownMode appMode = eventArgs.Data.Message;
            if (appMode.IsStart)
            {
                return;
            }
            SystemDownHelper.RequestStopDown(appMode);
            SystemDownHelper.DeleteDownFile(appMode, UpdateParamConfig.DownTempExtesion, UpdateParamConfig.DownCfgExtesion);
            DownFile(appMode);
        }

        #endregion

        #region remove down file

        /// <summary>
        /// For each item, IsStart is cleared and a stop is requested before LockHelper is taken, so
        /// the wait for the lock ends once any running DownFile on that item returns. Files are
        /// deleted only while the lock is held, and then a state change is published.
        /// </summary>
        public void HandleRequestRemoveDownFileDownFile(object sender, EventBrokerArgs<List<SingleFileDownMode>> eventArgs)
        {
            var sa = eventArgs.Data.Message;
            foreach (var appMode in sa)
            {
                appMode.IsStart = false;
                SystemDownHelper.RequestStopDown(appMode);
                lock (appMode.LockHelper)
                {
                    appMode.IsStart = false;
                    SystemDownHelper.DeleteDownFile(appMode, UpdateParamConfig.DownTempExtesion, UpdateParamConfig.DownCfgExtesion);
                }
                if (RequestDownStateChangeEvent != null)
                {
                    RequestDownStateChangeEvent.Invoke(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(appMode)));
                }
            }
        }
        
        #endregion

        #region event

        /// <summary>
        ///     下载文件进度
        /// </summary>
        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> DownFilePercentageEvent;

        /// <summary>
        ///     下载过程中文件大小
        /// </summary>
        private void HttpDownLoad_DownloadProgressChanged(object sender, DownloadProgressChangedLibArgs e)
        {
            var senderDownLoad = (HttpDownLoadFile)sender;
            var singleFileDownMode = (SingleFileDownMode)senderDownLoad.CurrentDownTag;
            DownloadProgressChanged(singleFileDownMode, e.Procent, e.TotalBytesReceived);
        }

        /// <summary>
        ///     FTP
        /// </summary>
        private void FtpClient_DownloadProgressChanged(object sender, DownloadProgressChangedLibArgs e)
        {
            var senderDownLoad = (FtpClient)sender;
            var singleFileDownMode = (SingleFileDownMode)senderDownLoad.CurrentDownTag;
            DownloadProgressChanged(singleFileDownMode, e.Procent, e.TotalBytesReceived);
        }

        #region 发布进度，并保存配置
        /// <summary>
        /// Shared by the HTTP and FTP callbacks. FileSize is overwritten with the bytes received so
        /// far, which is the local size DownHttpFile later compares with the remote size. The
        /// config file records size, URL and file name only on the first callback that finds it
        /// missing; later callbacks leave it as it is.
        /// </summary>
        private void DownloadProgressChanged(SingleFileDownMode appMode, int downPrecent, long fileSize)
        {
            appMode.DownPrecent = downPrecent;
            appMode.FileSize = fileSize;

            var configFile = appMode.SaveFileDir + appMode.SaveFileName + UpdateParamConfig.DownCfgExtesion;
            if (!File.Exists(configFile))
            {
                var dic = new DownFileConfig();
                dic.FileSize = appMode.FileSize;
                dic.DownFileUrl = appMode.DownFileUrl;
                dic.SaveFileName = appMode.SaveFileName;
                SaveDownFile(configFile, dic);
            }

            if (DownFilePercentageEvent != null)
            {
                DownFilePercentageEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(appMode)));
            }

        }
        #endregion

        #region 下载完成

        /// <summary>
        /// Builds the config path from SaveFilePath, not from SaveFileDir plus SaveFileName.
        /// Completion is published only when both the file and its config exist. Deleting the
        /// config afterwards keeps a repeated call from publishing twice. An item that never
        /// reported progress never wrote a config, so it gets no finish event.
        /// </summary>
        public void DownFinish(SingleFileDownMode appMode)
        {
            var filePath = appMode.SaveFilePath;
            var configFile = filePath + UpdateParamConfig.DownCfgExtesion;
            if (File.Exists(filePath) && File.Exists(configFile))
            {
                //发布下载完成进度。以此来停止进度查询
                if (ReplyDownFinishEvent != null)
                {
                    ReplyDownFinishEvent.Invoke(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(appMode)));
                }

                try
                {
                    File.Delete(configFile);//删除配置
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes nothing if the file already exists. Failures from SaveFile are swallowed, so a
        /// missing config shows up only later, as DownFinish not firing.
        /// </summary>
        public void SaveDownFile(string dir, DownFileConfig dic)
        {
            if (File.Exists(dir)) return;
            try
            {
                dic.SaveFile(dir);
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Looks up the remote size with up to three tries. When all three return -1, no reply is
        /// sent. Otherwise FileSize is updated on the shared item before ReplyFileSizeEvent is
        /// raised.
        /// </summary>
        public void HandleRequestFileSize(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs)
        {
            long fileSize = 0;
            for (int i = 0; i < 3; i++)
            {
                fileSize = HttpDownLoadFile.RequestFileSize(eventArgs.Data.Message.DownFileUrl);
                if (fileSize != -1)
                {
                    break;
                }
            }
            if (fileSize == -1)
            {//地址有问题
                return;
            }
            eventArgs.Data.Message.FileSize = fileSize;
            if (ReplyFileSizeEvent != null)
            {
                ReplyFileSizeEvent.Invoke(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(eventArgs.Data.Message)));
            }
        }

        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> ReplyFileSizeEvent;
        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownStateChangeEvent;
        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> ReplyDownFinishEvent;

        #endregion
    }
}
