/*
 * Makes sure a PDF printing tool exists in a SetUpTool folder under the parent of the startup
 * directory, and fetches and unpacks it when it is missing. After user data loads, Fix checks for
 * the executable; if it is absent, Fix shows a notice and publishes a tool request carrying the
 * archive name. HandleRequestDownTool, the subscriber side of such a request, passes the name to
 * DowFile. DowFile fills a SingleFileDownMode, clears stale temp and config files, publishes the
 * mode through RequestDownFileEvent, then extracts the archive if it now exists and removes the
 * leftovers. File-deletion errors are swallowed throughout.
 */
using System;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Mode;
using System.IO;
using SellaVia.Common.Util;
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Helper;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
    [PluginInfoAttribute(PluginName = "SetUpFixToolServer", SubPluginType = PluginType.ProtoTypePlugin, PluginVersion = "1.0.0.0", PluginPublisher = "pubdev")]
    public class SetUpFixToolServer : ISubClientPlugin, IPlugin, ISubscriberRequestDownTool, IRegisterEvent, ISubscriberUserLoadData, IPublisherRequestDownFile, IPublisherRequestDownTool
    {
        /// <summary>
        /// 插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }

        /// <summary>
        /// 插件所有者宿主程序。
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }

        public SetUpFixToolServer()
        { 
        
        }

        /// <summary>
        /// 修复问题1
        /// </summary>
        public void Fix()
        {
            // A startup path of C:\App\bin gives C:\App\SetUpTool\SumatraPDF.exe as the file
            // checked below.
            String SetUpTool = Directory.GetParent(Application.StartupPath).FullName;
            String reqPdf = SetUpTool + "\\SetUpTool\\SumatraPDF.exe";
            if (File.Exists(reqPdf) == false)
            {
                NotifacionHelper.ShowBGNoticationPop("系统提示", "无法进行pdf文件打印,系统正在下载pdf打印组件");
                // Nothing is requested when no handler is attached to RequestDownToolEvent.
                if (RequestDownToolEvent != null)
                {
                    RequestDownToolEvent(this, new EventBrokerArgs<String>(new MessageData<String>("SumatraPDF.7z")));
                }
            }
        }

        #region ISubClientPlugin 成员

        #region IRequestDownTool 成员

        public event EventHandler<EventBrokerArgs<SingleFileDownMode>> RequestDownFileEvent;
        public event EventHandler<EventBrokerArgs<String>> RequestDownToolEvent;


       
        #endregion

        #region ISubscriberRequestDownTool 成员

        public void HandleRequestDownTool(object sender, EventBrokerArgs<string> eventArgs)
        {
            // The target directory is computed the same way as in Fix, so the extracted executable
            // lands where Fix looks for it.
            DowFile(eventArgs.Data.Message, Directory.GetParent(Application.StartupPath).FullName + "\\SetUpTool");
        }

        /// <summary>
        /// fileDir names the file whose presence means the work is done; only the name
        /// SumatraPDF.7z gets a download address and maps fileDir to SumatraPDF.exe.
        /// </summary>
        public void DowFile(String fileName, String dir)
        {
         
            String fileDir = dir + "\\";
            SingleFileDownMode sfdwmode = new SingleFileDownMode();
            sfdwmode.TaskId = fileName;
            if (fileName == "SumatraPDF.7z")
            {
                sfdwmode.DownFileUrl = "http://downloads.example/v2/downloadfile.asp?id=348";
                fileDir += "SumatraPDF.exe";
            }
            sfdwmode.UserId = "";
            sfdwmode.UrlType = UrlType.OutCustomDownUrl;
            sfdwmode.BllType = "Tool";
            sfdwmode.LiveListDay = 0;
            sfdwmode.SaveFileDir = dir+"\\";
            sfdwmode.SaveFileName = fileName;
            sfdwmode.DownFileName = sfdwmode.SaveFileName;
            // For SumatraPDF.7z in C:\App\SetUpTool this gives C:\App\SetUpTool\SumatraPDF.7z; the
            // temp and config paths below add the UpdateParamConfig extensions to it.
            sfdwmode.SaveFilePath = sfdwmode.SaveFileDir + sfdwmode.SaveFileName;
            sfdwmode.IsTempDown = true;
            if (!File.Exists(fileDir))
            {
                sfdwmode.DownPrecent = 0;               
            }
            else
            {
                // The tool is already present, so the mode is marked complete and no download is
                // requested.
                sfdwmode.DownPrecent = 100;
                return;   
            }

            string savePath = sfdwmode.SaveFilePath + UpdateParamConfig.DownTempExtesion;
            //工具配置
            string saveCfgPath = sfdwmode.SaveFilePath + UpdateParamConfig.DownCfgExtesion;
            // Leftover temp and config files from an earlier attempt are removed before the
            // request, and any failure is ignored.
            try
            {
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }
            }
            catch (Exception)
            { 

            }
            try
            {
                if (File.Exists(saveCfgPath))
                {
                    File.Delete(saveCfgPath);
                }
            }
            catch (Exception)
            {

            }
            if (RequestDownFileEvent != null)
            {
                RequestDownFileEvent(this, new EventBrokerArgs<SingleFileDownMode>(new MessageData<SingleFileDownMode>(sfdwmode)));
            }
            // The download service moves the finished temp file to SaveFilePath.
            savePath = sfdwmode.SaveFilePath;
            CompressorExtractHelper ceh = new CompressorExtractHelper();
            // Extraction runs only if the archive exists at SaveFilePath once the event handlers
            // have returned; the success notice appears only if the executable is present
            // afterwards.
            if (File.Exists(savePath))
            {
                try
                {
                    ceh.ExtractFiles(savePath, dir, ".temp", false);
                    if (File.Exists(fileDir))
                    {
                        NotifacionHelper.ShowBGNoticationPop("系统提示：", "下载pdf工具成功：\r\n" + fileDir);
                    }
                }
                catch (Exception)
                {
                    // If extraction fails, the user gets manual download instructions and the
                    // archive is deleted.
                    NotifacionHelper.ShowBGNoticationPop("系统提示：", "下载文件异常，可能是您的网终太卡,您也可以手动修复该问题！\r\n小票不支持批量打印。 \r\n如果程序启动时会自动检测缺少下列文件会自动尝试下载，并自行解压！!您也可以手动修复该问题,直接拷贝到浏览器地址内，安回车进行下载！\r\nSumatraPDF.exe Pdf预览，横向打印工具 下载地址： http://downloads.example/v2/downloadfile.asp?id=348 下载7z文件后 ,用解压工具将exe程序解压到安装程序根目录SetUpTool下即可！\r\n");

                    try
                    {
                        File.Delete(savePath);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                NotifacionHelper.ShowBGNoticationPop("系统提示：", "下载文件异常，可能是您的网终太卡,您也可以手动修复该问题！\r\n小票不支持批量打印。 \r\n如果程序启动时会自动检测缺少下列文件会自动尝试下载，并自行解压！!您也可以手动修复该问题,直接拷贝到浏览器地址内，安回车进行下载！\r\nSumatraPDF.exe Pdf预览，横向打印工具 下载地址： http://downloads.example/v2/downloadfile.asp?id=348 下载7z文件后 ,用解压工具将exe程序解压到安装程序根目录SetUpTool下即可！\r\n");
            }

            //删除下载的文件
            try
            {
                // The archive and config file are removed whether extraction succeeded or not.
                File.Delete(savePath);
            }
            catch (Exception)
            {

            }
            try
            {
                if (File.Exists(saveCfgPath))
                {
                    File.Delete(saveCfgPath);
                }
            }
            catch (Exception)
            {

            }
        }


        #endregion


        #endregion



        #region ISubscriberUserLoadData 成员

        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            try
            {
                // The lock serialises Fix calls that arrive on several threads for this instance,
                // and the catch keeps any exception from reaching the event publisher.
                lock (this)
                {
                    this.Fix();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

    }
}
