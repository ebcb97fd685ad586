/*
 * Holds the updater's settings and stores them as UTF-8 JSON: file extensions, a download timeout,
 * window titles, the exe and folder names of the tray, launcher and updater, size limits, an app
 * code and a pipe address. SaveFile writes the whole object to disk. LoadFile builds a new
 * instance from such a file.
 */
using System.Text;
using SellaVia.Common.Util;
using SellaVia.Common.UpdateCore.Enum;
using System.IO;
using Newtonsoft.Json;
using NLog;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Common.UpdateCore.Core
{
    public class AppUpdateConfigMode
    {
        public string VersionExtesion = ".vs";

        public string Compressor7zExtesion = ".7z";

        public string DownTempExtesion = ".hytemp";

        /// <summary>
        /// 3000 * 10 evaluates to 30000; the unit is set by whatever code reads this value.
        /// </summary>
        public int FtpDownFileTimeOut = 3000 * 10;//客户端下载文件超时时间

        public string CszsWindowsTitile = "";
        public string DownloaderTitile = "";
        public string CszsUpdateTitile = "";


        public string CszsTrayExeName = "SellaViaTray.exe";
        public string CszsLauncherExeName = "SellaViaLauncher.exe";
        public string CszsUpdateExeName = "SellaViaUpdater.exe";
        public string CszsTrayFolderName = "SellaViaTray";
        public string CszsLauncherFolderName = "SellaViaLauncher";
        public string CszsUpdateFolderName = "SellaViaUpdater";

        public bool IsCanRunHandle = true;
        public long LauncherLimiltRunSize = 50;
        public long TrayLimiltRunSize = 50;
        public long TrayWarnRunSize = 200;
        public long TrayDownSize = 200;
        public string SystemNameChs = "";
        public int UpdateBaseSize =200;

        public string AppCode { get; set; }
        public string NetNamedPipeAddress { get; set; }
        public string SendEmailAddress = "";
        public string SendEmailKey = "";
        public string ReceiveEmailAddress = "";
        public void SaveFile(string path)
        {
            string dir = Path.GetDirectoryName(path);

            // The path must contain a folder part; the folder is created first so that writing a
            // file into a new folder does not fail.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // Newtonsoft writes public fields as well as properties, so every setting, defaults
            // included, ends up in the file.
            string str = JsonConvert.SerializeObject(this);

            FileHelper.WriteAllText(path, str, Encoding.UTF8, true);
        }

        public static AppUpdateConfigMode LoadFile(string path)
        {

            string data = FileHelper.ReadAllText(path, Encoding.UTF8);
            // Newtonsoft first runs the field initializers and then sets only the members present
            // in the JSON, so a key missing from the file keeps its default here; text that is
            // empty or "null" returns null.
            AppUpdateConfigMode model = JsonConvert.DeserializeObject<AppUpdateConfigMode>(data);
            return model;
        }
    }
}
