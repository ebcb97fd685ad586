/*
 * Exposes update settings and derived paths as static properties. The static constructor loads
 * AppUpdateConfig.json once; on failure it only logs a warning, and the defaults of a fresh
 * AppUpdateConfigMode stay in effect. LoadUpdateConfig can be called again to replace the
 * settings. Folders come from Application.StartupPath: system files under the program's own
 * folder, update folders and other apps' executables under its parent.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NLog;

namespace SellaVia.Common.UpdateCore.Core
{
    /// <summary>
    /// Update settings read from SystemFolder\AppUpdateConfig.json of the running program, and the
    /// folders and files derived from them.
    /// </summary>
    public static class UpdateParamConfig
    {
        /// <summary>
        /// Starts as a default instance so the getters below do not hit null if loading fails;
        /// LoadUpdateConfig replaces it only after a non-null load.
        /// </summary>
        private static AppUpdateConfigMode _config = new AppUpdateConfigMode();

        static UpdateParamConfig()
        {
            // Set before loading so it is true whether or not the config file can be read.
            IsAutoExitTray = true;
            try
            {
                LoadUpdateConfig();
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Warn("加载升级配置文件失败：" + UpdateConfigPath + "," + ex.Message);
            }
        }

        public static AppUpdateConfigMode LoadUpdateConfig()
        {
            // Unlike the static constructor, callers of this method receive the exception, and
            // _config keeps its previous value when loading fails.
            AppUpdateConfigMode model = AppUpdateConfigMode.LoadFile(UpdateConfigPath);
            if (model == null)
                throw new Exception("升级配置文件内容为空：" + UpdateConfigPath);
            _config = model;
            return model;
        }

        public static bool IsAutoExitTray { get; set; }

        public static string VersionExtesion => _config.VersionExtesion;
        public static string Compressor7ZExtesion => _config.Compressor7zExtesion;
        public static string DownTempExtesion => _config.DownTempExtesion;
        /// <summary>
        /// These two extensions are fixed in code rather than read from the config.
        /// </summary>
        public static string ExtractTempExtesion => ".hyextemp";
        public static string DownCfgExtesion => ".hydcfg";
        public static int FtpDownFileTimeOut => _config.FtpDownFileTimeOut;
        public static string CszsWindowsTitile => _config.CszsWindowsTitile;
        public static string DownloaderTitile => _config.DownloaderTitile;
        public static string CszsUpdateTitile => _config.CszsUpdateTitile;
        public static string CszsTrayExeName => _config.CszsTrayExeName;
        public static string CszsLauncherExeName => _config.CszsLauncherExeName;
        public static string CszsUpdateExeName => _config.CszsUpdateExeName;
        public static long TrayDownSize => _config.TrayDownSize;
        public static int UpdateBaseSize => _config.UpdateBaseSize;
        public static string SystemNameChs => _config.SystemNameChs;
        public static string AppCode => _config.AppCode;
        public static string NetNamedPipeAddress => _config.NetNamedPipeAddress;
        /// <summary>
        /// The three mail settings fall back to an empty string when absent from the config; the
        /// other pass-through values may be null.
        /// </summary>
        public static string SendEmailAddress => _config.SendEmailAddress ?? "";
        public static string SendEmailKey => _config.SendEmailKey ?? "";
        public static string ReceiveEmailAddress => _config.ReceiveEmailAddress ?? "";

        /// <summary>
        /// Parent of the startup folder with a trailing backslash, so names can be appended
        /// directly. Example: startup folder C:\Inst\Tray gives C:\Inst\.
        /// </summary>
        public static string ParentDir => Directory.GetParent(Application.StartupPath).FullName + "\\";
        public static string SystemFolder => Application.StartupPath + "\\SystemFolder\\";
        public static string PubToolConfigFolder => Application.StartupPath + "\\PubToolConfig\\";
        public static string DownDir => ParentDir + "AutoUpdate\\DownFolder\\";
        public static string BuckDir => ParentDir + "AutoUpdate\\BuckFolder\\";
        public static string CheckVersionFolder => ParentDir + "AutoUpdate\\CheckVersion\\";

        public static string UpdateConfigPath => SystemFolder + "AppUpdateConfig.json";
        public static string ConfigPath => ParentDir + "AgrentConfig.json";
        public static string PublishAppFilePath => SystemFolder + "PublishApp.pubApp";
        public static string PublishFtpCofigListPath => PubToolConfigFolder + "PublishFtpConfigList.json";
        /// <summary>
        /// The tray and updater state files sit in those apps' folders, whose names come from the
        /// config.
        /// </summary>
        public static string DownloadertateFilePath => ParentDir + _config.CszsTrayFolderName + "\\DownloaderState.json";
        public static string UpdaterStateFilePath => ParentDir + _config.CszsUpdateFolderName + "\\UpdaterState.json";

        public static string CszsLauncherFilePath => ParentDir + _config.CszsLauncherFolderName + "\\" + CszsLauncherExeName;
        public static string DownloaderFilePath => ParentDir + _config.CszsTrayFolderName + "\\" + CszsTrayExeName;
        public static string CszsUpdateFilePath => ParentDir + _config.CszsUpdateFolderName + "\\" + CszsUpdateExeName;
    }
}
