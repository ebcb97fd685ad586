/*
 * Downloads files over FTP or HTTP when request events arrive, and reports progress through
 * published events, with each file tracked by a SingleFileDownMode entry. HandleRequestDownFile
 * registers non-temporary entries in the shared download list, keyed by SaveFilePath, and saves
 * that list. DownFile, which the continue and again handlers also call, checks the entry's state,
 * marks it started and hands it to DownFtpFile or DownHttpFile. Both transfer methods attach a
 * progress handler that writes a config sidecar and publishes percentages, and both end in
 * DownFinish, which announces completion and removes the sidecar. Each entry's LockHelper
 * serializes work on it, and transfers run on the thread that raised the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Common.Util;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Common.Util.Mode;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.NetSocket.Util.DotNetFtpLib;
using SellaVia.NetSocket.Util.DotNetHttpLib;
using NLog;
using SellaVia.NetSocket.Util.Helper;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;

namespace SellaVia.Cszs.PluginServer.PubServerPlugin
{
    [PluginInfoAttribute("系统下载服务", PluginType.PubServer, "1.0.0.0", "dev", true, 1, true)]
    public class SystemDownServer : IPubServerPlugin, IRegisterEvent, ISubscriberRequestDownFile, IPublisherSystemMessage, ISubscriberRequestContinueDownFile, ISubscriberRequestAgainDownFileDownFile, ISubscriberRequestRemoveDownFileDownFile, IPublisherDownFilePercentage, ISubscriberRequestFileSize, IPublisherReplyFileSize, IPublisherDownStateChange, IPublisherDownFinish
    {
        public PluginInfoAttribute PluginInfo { get; set; }

        public AbstractPluginHost PluginHost { get; set; }

        public SystemDownServer() { }

        #region IPlugin 成员

        /// <summary>
        /// Always reports true. Start and Stop hold no state, because each download runs inside the
        /// request handler that triggered it.
        /// </summary>
        public bool IsExit() { return true; }

        public void Start()
        {
        }

        public void Stop() { }
        #endregion


        #region ISubscriberRequestDownFile
        public void HandleRequestDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs)
        {
            if (!eventArgs.Data.Message.IsTempDown)
            {
                SingleFileDownMode singleDown = null;
                {
                    // The shared list lock covers only lookup, add and save. The transfer below
                    // runs after it is released, so a long download does not block other files
                    // from registering.
                    lock (SystemDownManagerMode.LockHelper)
                    {
                        // Entries are matched by SaveFilePath, and ToList lets Find search a copy
                        // of DownFiles.
                        singleDown = SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().SkpLogin.SystemDownManager.DownFiles.ToList().Find(p => p.SaveFilePath == eventArgs.Data.Message.SaveFilePath);
                        if (singleDown == null)
                        {
                            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().SkpLogin.SystemDownManager.DownFiles.Add(eventArgs.Data.Message);
                            // The list is persisted to the user's download file right after the
                            // add, while the list lock is still held.
                            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().SkpLogin.SystemDownManager.SaveFile(
                               SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().SkpLogin.GetUserDownFile());
                            singleDown = eventArgs.Data.Message;
                        }
                        else if (singleDown.DownFileUrl != eventArgs.Data.Message.DownFileUrl)
                        {
                            // An existing entry given a new URL keeps its object, and the download
                            // below runs on that stored entry rather than on the incoming message.
                            singleDown.DownFileUrl = eventArgs.Data.Message.DownFileUrl;
                            singleDown.StartDownTime = DateTime.Now;
                        }
                    }
                    DownFile(singleDown);
                }
            }
            else
            {
                // Temporary downloads bypass the shared list, so they are neither deduplicated nor
                // saved.
                DownFile(eventArgs.Data.Message);
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="singleFileDown"></param>
        public void DownFile(SingleFileDownMode singleFileDown)
        {
            // LockHelper is held for the whole transfer, so calls for the same entry on other
            // threads wait here. DownFtpFile and DownHttpFile take the same lock again, which
            // Monitor allows on the owning thread.
            lock (singleFileDown.LockHelper)
            {
                try
                {
                    // A true result from CheckDownFile skips the download. Either way, a
                    // state-change event has already been published.
                    if (CheckState(singleFileDown))
                    {
                        return;
                    }
                    // IsStart stays true during the transfer, so
                    // HandleRequestAgainDownFileDownFile, which reads it without the lock, ignores
                    // requests meanwhile.
                    if (singleFileDown.IsStart)
                    {
                        return;
                    }

                    singleFileDown.IsStart = true;
                    if (singleFileDown.UrlType == UrlType.Ftp)
                    {
                        DownFtpFile(singleFileDown);
                    }
                    else
                    {
                        DownHttpFile(singleFileDown);
                     }

                    // Publishes the entry's state again after the transfer; the returned value is
                    // not used.
                    CheckState(singleFileDown);

                    singleFileDown.IsStart = false;
                }
                catch (System.Exception ex)
                {
                    // The exception is swallowed. Clearing IsStart lets a later continue or again
                    // request restart the entry.
                    singleFileDown.IsStart = false;
                }
            }
        }

        /// <summary>
        /// Publishes a state change on every call, whatever CheckDownFile returns, and passes its
        /// result back to the caller.
        /// </summary>
        public bool CheckState(SingleFileDownMode singleFileDown)
        {
            var fileExsit=SystemDownHelper.CheckDownFile(singleFileDown,UpdateParamConfig.DownTempExtesion, UpdateParamConfig.DownCfgExtesion);
          
            if (RequestDownStateChangeEvent != null)
                RequestDownStateChangeEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(singleFileDown)));
            return fileExsit;

        }


        /// <summary>
        /// 开始下载文件
        /// </summary>
        /// <param name="ftpClient"></param>
        /// <param name="appMode"></param>
        public void StartDownFile(FtpClient ftpClient, SingleFileDownMode appMode)
        {
            // Makes up to three passes. A pass after a success returns at once through the
            // final-file check. A pass after a failure retries, resuming if a temp file now
            // exists.
            for (var k = 0; k < 3; k++)
            {
                string error = "";
                string saveFileDir = appMode.SaveFileDir;
                // Set before each transfer so FtpClient_DownloadProgressChanged can cast it back
                // to this entry.
                ftpClient.CurrentDownTag = appMode;
                string downFileTempName = appMode.SaveFileName + UpdateParamConfig.DownTempExtesion;
                string fileName = appMode.DownFileName;


                // Paths are joined by plain concatenation, so SaveFileDir must end with a
                // directory separator.
                string filePath = saveFileDir + downFileTempName;
                string realPath = saveFileDir + appMode.SaveFileName;
                // An existing final file counts as finished without contacting the server.
                if (System.IO.File.Exists(realPath))
                {
                    appMode.TipMsg = "下载完成";
                    appMode.IsDownFinish = true;
                    return;
                }
                LogManager.GetCurrentClassLogger().Debug("下载:" + appMode.DownFileUrl);

                bool flag = false;
                // A temp file left by an earlier try is resumed; otherwise the transfer starts
                // from zero.
                if (System.IO.File.Exists(filePath))
                {
                    flag = ftpClient.DownloadResume(saveFileDir, downFileTempName, appMode.DownFileUrlDir, fileName, out error);
                }
                else
                    flag = ftpClient.Download(saveFileDir, downFileTempName, appMode.DownFileUrlDir, fileName, out error);
                if (flag)
                {
                    if (System.IO.File.Exists(realPath))
                    {
                        // File.Move throws when the destination exists, so any old final file is
                        // removed before the temp file is renamed.
                        System.IO.File.Delete(realPath);
                    }
                    System.IO.File.Move(filePath, realPath);
                    appMode.TipMsg = "下载完成";
                    appMode.IsDownFinish = true;
                }
                else
                {
                    // The failure text stays in TipMsg unless a later pass succeeds and overwrites
                    // it.
                    appMode.TipMsg = error;
                }
            }

        }

        public event EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> SystemMessageEvent;


        #endregion


        #region ISubscriberRequestContinueDownFile 成员

        /// <summary>
        /// Takes the same path as a new request but never adds the entry to the shared download
        /// list.
        /// </summary>
        public void HandleRequestContinueDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs)
        {
            SingleFileDownMode appMode = eventArgs.Data.Message;
            DownFile(appMode);

        }

        #endregion


        #region IPublisherDownFilePercentage
        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> DownFilePercentageEvent;



        #endregion



        #region 下载Ftp文件
        /// <summary>
        /// 下载Ftp文件
        /// </summary>
        /// <param name="singleFileDown"></param>
        public void DownFtpFile(SingleFileDownMode singleFileDown)
        {
            // Host, credentials, port and passive mode come from the plugin host's publish
            // configuration.
            var publishConfig = this.PluginHost.PublishAppConfig;
            lock (singleFileDown.LockHelper)
            {
                FtpClient ftpClient = new FtpClient();
                singleFileDown.DownHandTag = ftpClient;

                ftpClient.Host = publishConfig.IP;
                ftpClient.UserName = publishConfig.UserName;
                ftpClient.Password = publishConfig.Password;
                ftpClient.Port = publishConfig.Port;
                ftpClient.UsePassive = publishConfig.UsePassive;
                ftpClient.TimeOut = UpdateParamConfig.FtpDownFileTimeOut;

                ftpClient.DownloadProgressChanged += new EventHandler<DownloadProgressChangedLibArgs>(FtpClient_DownloadProgressChanged);
                StartDownFile(ftpClient, singleFileDown);
                // The client is aborted once the passes end, whether or not they succeeded.
                // DownFinish then decides from the files on disk whether completion is reported.
                ftpClient.Abort();
                DownFinish(singleFileDown);
            }
        }
        #endregion


        #region 下载Http文件
        /// <summary>
        /// 下载Http文件
        /// </summary>
        /// <param name="singleFileDown"></param>
        public void DownHttpFile(SingleFileDownMode singleFileDown)
        {
            lock (singleFileDown.LockHelper)
            {
                long newFileSize = 0;

                // Asks for the remote size up to three times, stopping at the first answer other
                // than -1, which marks a failed request.
                for (int s = 0; s < 3; s++)
                {
                    newFileSize = HttpDownLoadFile.RequestFileSize(singleFileDown.DownFileUrl);
                    if (newFileSize != -1)
                    {
                        break;
                    }
                }
                //本地已接收字节数超过远程大小，意味着文件更新了
                //需要清除断点数据，重新下载
                if ((newFileSize != -1) && (singleFileDown.FileSize > newFileSize && singleFileDown.FileSize != 0))
                {

                    // FileSize holds the bytes received so far, as DownloadProgressChanged sets
                    // it. For example, 5,000,000 received against a remote size of 4,000,000
                    // deletes the temp and config data and sets FileSize to 4,000,000. An unknown
                    // remote size or a zero FileSize keeps the partial data.
                    SystemDownHelper.DeleteDownFile(singleFileDown, UpdateParamConfig.DownTempExtesion, UpdateParamConfig.DownCfgExtesion);
                    singleFileDown.FileSize = newFileSize;
                }

                HttpDownLoadFile _httpDownLoad = new HttpDownLoadFile(); //类的实例化

                // CurrentDownTag is set before the progress handler is attached, so
                // HttpDownLoad_DownloadProgressChanged can cast it back to this entry.
                _httpDownLoad.CurrentDownTag = singleFileDown;
                singleFileDown.DownHandTag = _httpDownLoad;
                _httpDownLoad.DownloadProgressChanged += new EventHandler<DownloadProgressChangedLibArgs>(HttpDownLoad_DownloadProgressChanged);


                // Each of the three passes calls SimpleDownload with the final path and the temp
                // extension. An exception only records its message in TipMsg, and the next pass
                // still runs.
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        _httpDownLoad.SimpleDownload(singleFileDown.DownFileUrl, singleFileDown.SaveFileDir + singleFileDown.SaveFileName, UpdateParamConfig.DownTempExtesion);

                    }
                    catch (System.Exception ex)
                    {
                        singleFileDown.TipMsg = ex.Message;

                    }
                }

                // Completion is judged only by DownFinish's file checks, not by the outcome of the
                // passes above.
                DownFinish(singleFileDown);

            }
        }
        #endregion

        #region ISubscriberRequestAgainDownFileDownFile 成员

        /// <summary>
        /// Ignored while the entry is running. Otherwise it requests a stop, calls DeleteDownFile
        /// with the temp and config extensions, and then downloads again.
        /// </summary>
        public void HandleRequestAgainDownFileDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs)
        {
            SingleFileDownMode singleFileDown = eventArgs.Data.Message;
            if (singleFileDown.IsStart)
                return;

            SystemDownHelper.RequestStopDown(singleFileDown);
            SystemDownHelper.DeleteDownFile(singleFileDown, UpdateParamConfig.DownTempExtesion, UpdateParamConfig.DownCfgExtesion);
            DownFile(singleFileDown);


        }

        #endregion

        #region ISubscriberRequestRemoveDownFileDownFile 成员

        public void HandleRequestRemoveDownFileDownFile(object sender, EventBrokerArgs<List<SingleFileDownMode>> eventArgs)
        {
            List<SingleFileDownMode> singleFileDowns = eventArgs.Data.Message;

            foreach (SingleFileDownMode singleFileDown in singleFileDowns)
            {
                singleFileDown.IsStart = false;
                // The stop request is made before LockHelper is taken, because a running DownFile
                // holds that lock until its transfer ends. The lock below then waits for it before
                // any files are deleted.
                SystemDownHelper.RequestStopDown(singleFileDown);
                lock (singleFileDown.LockHelper)
                {
                    singleFileDown.IsStart = false;

                    SystemDownHelper.DeleteDownFile(singleFileDown, UpdateParamConfig.DownTempExtesion, UpdateParamConfig.DownCfgExtesion);
                }
                // Published for each removed entry after its lock is released.
                if (RequestDownStateChangeEvent != null)
                    RequestDownStateChangeEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(singleFileDown)));


            }
        }

        #endregion




        #region HttpDownLoad_DownloadProgressChanged
        /// <summary>
        /// Both progress handlers recover the entry from the sender's CurrentDownTag and forward to
        /// DownloadProgressChanged.
        /// </summary>
        private void HttpDownLoad_DownloadProgressChanged(object sender, DownloadProgressChangedLibArgs e)
        {
            HttpDownLoadFile service = (HttpDownLoadFile)sender;
            SingleFileDownMode newFileDown = (SingleFileDownMode)service.CurrentDownTag;

            DownloadProgressChanged(newFileDown, e.Procent, e.TotalBytesReceived);
        }
        #endregion

        #region  FtpClient_DownloadProgressChanged
        private void FtpClient_DownloadProgressChanged(object sender, DownloadProgressChangedLibArgs e)
        {
            FtpClient service = (FtpClient)sender;
            SingleFileDownMode newFileDown = (SingleFileDownMode)service.CurrentDownTag;

            DownloadProgressChanged(newFileDown, e.Procent, e.TotalBytesReceived);
        }
        #endregion


        #region 其它

        /// <summary>
        /// Stores the percentage and the received byte count in FileSize. The config sidecar is
        /// written only while it does not exist, so it keeps the size, URL and name from the first
        /// progress event after it was missing.
        /// </summary>
        private void DownloadProgressChanged(SingleFileDownMode appMode, int downPrecent, long fileSize)
        {
            appMode.DownPrecent = downPrecent;
            appMode.FileSize = fileSize;
            var cfgFilePath = appMode.SaveFileDir + appMode.SaveFileName + UpdateParamConfig.DownCfgExtesion;

            if ((!System.IO.File.Exists(cfgFilePath)))
            {
                DownFileConfig dic = new DownFileConfig();
                dic.FileSize = appMode.FileSize;
                dic.DownFileUrl = appMode.DownFileUrl;
                dic.SaveFileName = appMode.SaveFileName;
                SaveDownFile(cfgFilePath, dic);
            }




            // Published on every progress event, on the thread doing the transfer.
            if (DownFilePercentageEvent != null)
                DownFilePercentageEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(appMode)));
        }



        /// <summary>
        /// Reports completion only when both the file at SaveFilePath and its config sidecar exist.
        /// The sidecar is deleted afterwards, so a second call for the same entry reports nothing.
        /// If that delete fails, the error is ignored and a later call would report again.
        /// </summary>
        public void DownFinish(SingleFileDownMode appMode)
        {
            string orgin_Path = appMode.SaveFilePath;
            string config_Path = orgin_Path + UpdateParamConfig.DownCfgExtesion;
            if (System.IO.File.Exists(orgin_Path) && System.IO.File.Exists(config_Path))
            {
                // The popup message goes only to entries that ask for it. The finish event below
                // is published regardless.
                if (appMode.IsNeedPopDownFinish && SystemMessageEvent != null)
                {
                    var messageList = new List<UseNotifactionMode>();
                    messageList.Add(new UseNotifactionMode(null,
                                     new NotifactionMode("下文件下载中心",

                                  appMode.SaveFilePath + "下载完成!")));
                    SystemMessageEvent(this, new EventBrokerArgs<List<UseNotifactionMode>>(new MessageData<List<UseNotifactionMode>>(
                        messageList)));
                }
                if (ReplyDownFinishEvent != null)
                {
                    ReplyDownFinishEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(appMode)));
                }
                try
                {
                    System.IO.File.Delete(config_Path);
                }
                catch
                {

                }
            }
        }


        /// <summary>
        /// dir is the full sidecar file path. An existing file is left untouched, and a failing
        /// SaveFile is ignored, which leaves DownFinish without the sidecar it requires.
        /// </summary>
        public void SaveDownFile(string dir, DownFileConfig dic)
        {
            if (System.IO.File.Exists(dir))
            {
            }
            else
            {
                try
                {
                    dic.SaveFile(dir);
                }
                catch
                {
                }

            }
        }

       

        #endregion

        #region ISubscriberRequestFileSize 成员




        /// <summary>
        /// Asks for the remote size up to three times. If every try returns -1, the request ends
        /// with no reply. Otherwise FileSize is set on the request's own entry, and that same entry
        /// is sent back through ReplyFileSizeEvent.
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
                return;


            eventArgs.Data.Message.FileSize = fileSize;
            if (ReplyFileSizeEvent != null)
                ReplyFileSizeEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(eventArgs.Data.Message)));
        }


        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> ReplyFileSizeEvent;
        #endregion


        #region IPublisherDownStateChange
        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownStateChangeEvent;
        #endregion

        #region IPublisherDownFinish


        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> ReplyDownFinishEvent;

        #endregion
    }
}
