/*
 * Runs the first step of the update flow: it fetches the remote version configuration over FTP,
 * checks free disk space, and then picks the next handler. The flow reaches
 * CheckDownSysFileVersionHandler only with a non-empty FtpBaseUrl, enough space and an empty error
 * string; every other path goes to RunAppHandler(false, false).
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.Helper;
using NLog;
using System.IO;
using System.Windows.Forms;
using SellaVia.GDISkin.Helper;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
namespace SellaVia.CommonApp.TrayApp.StateHandler
{
    /// <summary>
    /// 下载远程更新版本配置文件
    /// </summary>
    public class DownUpdateVersionFileHandler : AbstractStateHandler
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Logger Logger = null;
        public DownUpdateVersionFileHandler() {
            this.StateHandlerClassType = this.GetType().FullName;
            this.StateStepId = 10;
            this.StepName = "下载升级文件版本信息";
            Logger = LogManager.GetCurrentClassLogger();
        }
        /// <summary>
        /// 下载版本信息文件
        /// </summary>
        /// <param name="downStateContext"></param>
        public override void Handle(DownloaderStateContext downStateContext)
        {
            downStateContext.Logger.Info("下载版本信息文件...");
            if (string.IsNullOrEmpty(downStateContext.FtpBaseUrl))
            {
                Logger.Info("获取升级地址失败...");
                downStateContext.SetStateHandler(new RunAppHandler(false, false));
                return;
            }
            //下载FTP中的最新版本配置文件更新
            string downDir = UpdateParamConfig.DownDir;
            //下载版本配置文件
            string ftpError = AutoUpdateHelper.DownUpdateVersionFile(downStateContext.IP, downStateContext.Port, downStateContext.UserName, downStateContext.Password,
                downStateContext.UsePassive, downStateContext.NeedDownApps, downStateContext.FtpBaseUrl, downDir);
            // The first three characters of the startup path give the drive root, for example C:\
            // from C:\App\Tray. The space check runs after the version download, so low space wins
            // over a successful download.
            string driveName = Application.StartupPath.Substring(0, 3);//c盘假定必须有这么多空间
            DriveInfo drive = new DriveInfo(driveName);
            //剩余空间多少
            long freeSpace = drive.AvailableFreeSpace;
            // TrayDownSize is in megabytes. The 1024L factors force long arithmetic, so 200
            // becomes 209,715,200 bytes without int overflow.
            if (freeSpace < UpdateParamConfig.TrayDownSize * 1024L * 1024L)
            {
                string errorMsg = driveName + "盘下可能空间太小,可用空间少于" + UpdateParamConfig.TrayDownSize + "M，自动更新功能暂时不能启动，请删除无用文件后再试！";
                NotifacionHelper.SellaViaMessageBox(errorMsg);
                Logger.Info(errorMsg);
                downStateContext.SetStateHandler(new RunAppHandler(false, false));
                return;
            }
            // An empty error string from DownUpdateVersionFile is treated as success.
            if (string.IsNullOrEmpty(ftpError))
            {
                Logger.Info("版本信息下载完成...");
                downStateContext.SetStateHandler(new CheckDownSysFileVersionHandler());
            }
            else
            {
                downStateContext.SetStateHandler(new RunAppHandler(false, false));
            }
        }
    }
}
