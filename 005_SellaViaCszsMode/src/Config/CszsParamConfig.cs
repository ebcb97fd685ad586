/*
 * Collects the program's shared settings in one class: compile-time constants for limits,
 * application GUIDs and FTP folder paths, two volatile host addresses, and static file and folder
 * paths. The path fields are computed once, on the first access to a static field, from
 * Application.StartupPath. Some paths sit directly under the startup folder, and others sit under
 * its parent, inside SellaViaCszsLauncher or kp. The host addresses start empty and are volatile,
 * so a value one thread writes is seen by reads on other threads. None of the static fields is
 * readonly, so any code may reassign them.
 */
using System.IO;
using System.Windows.Forms;

namespace SellaVia.Cszs.Mode.Config
{
    /// <summary>
    /// The folder values are not uniform. UpdaterSqlSciptFolder, SystemFolder and PresonFolder end
    /// with a backslash, while OldKpBuckUpFolder, RecommendedAppDownImagePath, KpKpSetingFileDir
    /// and KpAppDir do not, so code that appends a file name to the latter must add the separator.
    /// Directory.GetParent returns null for a root folder, so the startup folder must have a parent
    /// or type initialization throws. MaxSaveNoticDay is read by RushPayMode.GetRushPayData, which
    /// drops its whole result when an entry is more than 140 whole days old.
    /// </summary>
    public class CszsParamConfig
    {
        /// <summary>
        /// Const values are copied into each calling assembly at compile time, so changing this or
        /// any other const here takes effect in other assemblies only after they are rebuilt.
        /// </summary>
        public const string ShortcutWarperVersion = "0.0.0.11";
        /// <summary>
        /// 最大只保存多少天的通知
        /// </summary>
        public const int MaxSaveNoticDay = 140;

        /// <summary>
        /// Reading a const does not run the class's static initialization, so these values stay
        /// readable even when the path fields cannot be computed.
        /// </summary>
        public const string UnKnowServerWorkNum = "0000";

        /// <summary>
        /// 催缴的最大延迟时间
        /// </summary>
        public const int ServerPayMaxTime = 6000;

        /// <summary>
        /// 开票备份最大备份数量
        /// </summary>
        public const int MaxBuckUpKpCount = 5;

        /// <summary>
        /// 最近使用的联盟服务商
        /// </summary>
        public const int RecentlyCount = 6;
        #region 应用guid 
        /// <summary>
        /// 开票设置 
        /// </summary>
        public const string KpSetUpAppguid = "ae5820c2-c972-4eee-9a1a-cbd0a7cb3e69";
        /// <summary>
        /// 自然人酸报
        /// </summary>
        public const string ShenBaoAppguid = "cbe3beed-ddd6-43a3-9193-7c2a905e6761";
        /// <summary>
        /// 比对软件
        /// </summary>
        public const string RenZhenAppguid = "51ed622f-42f8-41b4-9b6a-95deee5e16a6";
        /// <summary>
        /// 开票备份还原
        /// </summary>
        public const string BackupRestoreAppGuid = "a878a21d-6aea-4640-94d4-7198ba5f29e8";
        /// <summary>
        /// 开票数据库迁移
        /// </summary>
        public const string MoveKpDataGuid = "fa7da51d-c58e-438b-ae5d-4ca9a9996a28";
        /// <summary>
        /// 清除已锁定的打印机
        /// </summary>
        public const string PrintGuid = "d1d6161d-bd74-437f-828a-e90693230d9e";
        /// <summary>
        /// 信息表管理
        /// </summary>
        public const string InforTableManagerGuid = "9fb749b8-0ba7-4878-bb7a-870de44f4f21";
        /// <summary>
        /// 字典字段导入数字证书工具
        /// </summary>
        public const string InstallGuid = "d52d28f1-6358-4331-ac0b-6e498cc15338";
        #endregion

        #region 系统ftp文件路径
        /// <summary>
        /// ftp 拉卷式打印机驱动下载地址
        /// </summary>
        public const string JsPrinterDriversFtpUrl = "/CszsResource/JS_PrinterDrivers";
        /// <summary>
        /// ftp 拉平推打印机驱动下载地址
        /// </summary>
        public const string PtPrinterDriversFtpUrl = "/CszsResource/PT_PrinterDrivers";
        #endregion

        /// <summary>
        /// API接口请求地址
        /// </summary>
        public static volatile string HttpApiHost = "";
        /// <summary>
        /// 文件服务请求地址
        /// </summary>
        public static volatile string HttpFileMsgHost = "";

        #region 系统固定路径（不开放修改权限）

        /// <summary>
        /// 更新脚本路径
        /// </summary>
        public static string UpdaterSqlSciptFolder = Directory.GetParent(Application.StartupPath).FullName + "\\SellaViaCszsLauncher\\SystemFolder\\UpdateSql\\";

        /// <summary>
        /// 程序文件夹
        /// </summary>
        public static string SystemFolder = Directory.GetParent(Application.StartupPath).FullName + "\\SellaViaCszsLauncher\\SystemFolder\\";

        /// <summary>
        /// 系统快捷方式文件
        /// </summary>
        public static string SystemShortcutFilePath = Application.StartupPath + "\\SystemFolder\\SystemShortcut.Shortcut";

        /// <summary>
        /// 系统快捷方式文件的模板，用于恢复系统默认快捷方式
        /// </summary>
        public static string SystemTemplateShortcut = Application.StartupPath + "\\SystemFolder\\SystemTemplateShortcut.Shortcut";

        /// <summary>
        /// 数据库信息矫正文件
        /// </summary>
        public static string SynDataSureStatementFilePath = Application.StartupPath + "\\SystemFolder\\SynDataSureStatement.rtf";

        /// <summary>
        /// 企业注册地址配置
        /// </summary>
        public static string KpCbdzFilePath = Application.StartupPath + "\\SystemFolder\\Cbdz.xlsx";

        /// <summary>
        /// 开票打印机驱动
        /// </summary>
        public static string PrinterDriversFilePath = Application.StartupPath + "\\SystemFolder\\PrinterDrivers.xlsx";

        /// <summary>
        /// 开票常见的打印机驱动文件
        /// </summary>
        public static string CommonPrinterParameterFilePath = Application.StartupPath + "\\SystemFolder\\CommonPrinterParameter.xls";

        /// <summary>
        /// 程序文件夹
        /// </summary>
        public static string PresonFolder = System.IO.Directory.GetParent(Application.StartupPath).FullName + "\\SellaViaCszsLauncher\\PresonFolder\\";

        /// <summary>
        /// 程序系统设置文件
        /// </summary>
        public static string SystemConfig = Application.StartupPath + "\\PresonFolder\\SystemConfig.cfg";

        /// <summary>
        /// 最近一次的远程服务配置
        /// </summary>
        public static string LastRemotServiceConfig = Application.StartupPath + "\\PresonFolder\\LastRemotServiceConfig.cfg";

        /// <summary>
        /// 老开票数据库备份目录
        /// </summary>
        public static string OldKpBuckUpFolder = Directory.GetParent(Application.StartupPath).FullName + "\\SellaViaCszsLauncher\\PresonFolder\\KpBuckUp";

        /// <summary>
        /// 推荐应用图片下载
        /// </summary>
        public static string RecommendedAppDownImagePath = Application.StartupPath + "\\PresonResourceFolder\\AppImage";

        /// <summary>
        /// 个人快捷方式文件
        /// </summary>
        public static string PresionShortcutFilePath = Application.StartupPath + "\\PresonFolder\\SystemShortcut.Shortcut";

        /// <summary>
        /// 个人参数配置文件(方便备份还原)
        /// </summary>
        public static string KpAddParamFilePath = Application.StartupPath + "\\PresonFolder\\KpAddParam.KpAddCfg";

        /// <summary>
        /// 系统备份参数文件
        /// </summary>
        public static string KpSysteminiBuckFilePath = Application.StartupPath + "\\PresonFolder\\Kpsystem.ini";

        /// <summary>
        /// 开票快速设置临时配置目录
        /// </summary>
        public static string KpKpSetingFileDir = Application.StartupPath + "\\SystemFolder\\KpSetingFile";

        /// <summary>
        /// 开票系统应用目录
        /// </summary>
        public static string KpAppDir = System.IO.Directory.GetParent(Application.StartupPath).FullName + "\\kp";

        /// <summary>
        /// 开票系系统参数配置文件
        /// </summary>
        public static string KpSysteminiFilePath = System.IO.Directory.GetParent(Application.StartupPath).FullName + "\\kp\\system.ini";
        #endregion
    }
}
