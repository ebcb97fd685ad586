/*
 * Defines the launcher's invoice-import settings, how they are stored on disk as JSON, and the
 * fixed file paths and service names around them. ImportInvoiceConfigMode holds the settings with
 * built-in defaults, and SaveFile and LoadFile write and read them at the path in
 * IskpParamConfig.ImportInvoiceConfigPath under a shared lock. LoadFile falls back to defaults
 * when the file cannot be read or parsed. IskpParamConfig builds its paths from the application's
 * startup folder, and ImportInvoicePluginServerConst lists display names for services.
 */
using System;
using System.Web;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Appccelerate.EventBroker.Handlers;
using SellaVia.Common.UpdateCore;
using SellaVia.Common.Util.Helpers;


namespace SellaVia.ImportInvoiceLauncher.Config
{
    public class ImportInvoiceConfigMode
    {
        /// <summary>
        /// Process-wide lock that keeps a SaveFile write and a LoadFile read of the same file from
        /// overlapping; it is static, so it is shared by every instance.
        /// </summary>
        [JsonIgnore]
        public static object LockHelper=new object();
        /// <summary>
        /// Json.NET calls this constructor before copying values from the file, so any property
        /// missing from the JSON keeps the default set here.
        /// </summary>
        public ImportInvoiceConfigMode()
        {
            Version = "0.0.0.1";
            IskpServerVersion = "0.0.0.1";
            NotSumatraPDFPrint = false;
            PubDes = "";
            KeepDataMaxDay = 395;
            DefSkpkl = "88888888";

            Kp026MaxViewTimeOut = 15;
            Kp026MaxTimeOut = 40;
            ContinuationPrintetCount = 10;
            DzfpPrintName = "Microsoft XPS Document Writer";
        }

        public Boolean IsCanPushDzfp { get; set; }//是否允许推送电子发票

        public String DefSkpkl { get; set; }//税控盘口令

        public String DzfpDir { get; set; }//电子发票文件夹，将自动下载的电子发票放到此文件夹里。

        public Int32 KeepDataMaxDay { get; set; }//保留数据的时间，没到设定的时间会自动保留

        public Boolean IsAwayKeepData { get; set; }//是否一直保留数据

        public Int32 Kp026MaxViewTimeOut { get; set; } //缩短客户端接口访问时间(单位：秒)

        public Int32 Kp026MaxTimeOut { get; set; } //请求tomcat最长执行时间(单位：秒)

        public Int32 ContinuationPrintetCount { get; set; } //使用连续请求打印机数据， 0默认一个，最大支持20个

        public int FzfpPrintMode  { get; set; } //电子发票打印模式 0默认 1用Svg格式打印 2用JPge格式打印

        public String DzfpxpPrintName { get; set; } //电子发票xps打印机名称

        public String DzfpPrintName { get; set; } //电子发票打印机名称

        public Boolean NotSumatraPDFPrint { get; set; } //电子发票打是否不SumatraPDF打印

        public string IskpServerVersion { get; set; }

        public String Version { get; set; } //版本

        public string PubDes { get; set; }//描述

        public String KpDirPath { get; set; }//开票客户端目录


        /// <summary>
        /// The whole object is serialized, so any new public property is written to the file unless
        /// it is marked JsonIgnore.
        /// </summary>
        public void SaveFile()
        {
            // The folder is created before taking the lock because writing the file fails if its
            // directory does not exist.
            var dir = System.IO.Path.GetDirectoryName(IskpParamConfig.ImportInvoiceConfigPath);
            if (!System.IO.Directory.Exists(dir))
                System.IO.Directory.CreateDirectory(dir);

            lock (LockHelper)
            {
                string content = JsonConvert.SerializeObject(this);
                FileHelper.WriteAllText(IskpParamConfig.ImportInvoiceConfigPath, content, Encoding.UTF8, true);
            }
        }

        /// <summary>
        /// Always returns a usable instance and never throws for a missing or damaged file; the
        /// defaults it fills in are not written back to disk.
        /// </summary>
        public static ImportInvoiceConfigMode LoadFile()
        {
            ImportInvoiceConfigMode model = null;
            lock (LockHelper)
            {
                try
                {
                    string content = FileHelper.ReadAllText(IskpParamConfig.ImportInvoiceConfigPath, Encoding.UTF8);
                    model = JsonConvert.DeserializeObject<ImportInvoiceConfigMode>(content);
                }
                catch (Exception) { }

                // Also covers Json.NET returning null, for example for empty or whitespace-only
                // content.
                if (model == null) model = new ImportInvoiceConfigMode();

                // An empty or missing directory setting falls back to a folder under the startup
                // path.
                if (string.IsNullOrEmpty(model.DzfpDir)) model.DzfpDir = Application.StartupPath + "\\PresonFolderEx\\DownFile\\电子发票";

                // Trailing backslashes are removed, so "D:\Invoices\\" becomes "D:\Invoices" and a
                // path built by appending "\" plus a file name has no doubled separator.
                model.DzfpDir = model.DzfpDir.TrimEnd('\\');

            }

            return model;
        }
    }

    /// <summary>
    /// 开票插件参数
    /// </summary>
    public class IskpParamConfig
    {
        public static string GetProductCode()
        {
            return "kpxzs";
        }

        public static string GetProductName()
        {
            return "KPXZS2017";
        }

        /// <summary>
        /// These static paths are computed once, when the class is first used, from
        /// Application.StartupPath, so each one points inside the executable's folder.
        /// </summary>
        public static string CszsKpPluginDir = Application.StartupPath + "\\SystemFolderEx\\CszsKpPlugin";

        public static string SysSqliteDb = Application.StartupPath + "\\SystemFolderEx\\IskpDb.s3db";

        public static string Spbm13File = Application.StartupPath + "\\SystemFolderEx\\spbm.xlsx";

        public static string UpdaterSqlSciptFolder = Application.StartupPath + "\\SystemFolderEx\\UpdateSql\\";

        public static string KpCbdzFilePath = Application.StartupPath + "\\SystemFolderEx\\Cbdz.xlsx";//传爆电子excel路径

        public static string UserKpDeliverySetingPath = Application.StartupPath + "\\PresonFolderEx\\UserKpDeliverySeting.cfg";

        /// <summary>
        /// 个性化
        /// </summary>
        public static string PresonSpbm = Application.StartupPath + @"\PresonFolderEx\spbm\spbm.xml";

        /// <summary>
        /// 个性化文件夹
        /// </summary>
        public static string PresonFolder = Application.StartupPath + @"\PresonFolderEx";

        public static string PresonSqliteFilePath = Application.StartupPath + @"\PresonFolderEx\IskpDb.s3db";

        public static string PresonFolderExDir = Application.StartupPath + @"\PresonFolderEx\DownFile";//自定义目录

        public static string InportDir = Application.StartupPath + "\\PresonFolderEx\\导入开票";//导入开票文件夹

        public static string ImportInvoiceConfigPath = Application.StartupPath + @"\PresonFolderEx\ImportInvoiceConfig.cfg";//程序配置文件

        public static bool IsDeleteBuckUpFile = true; 

        public const int WaitKpResultTime = 180;


    }

    /// <summary>
    /// Each constant is a display name for a service, and most of them are Chinese labels.
    /// </summary>
    public class ImportInvoicePluginServerConst
    {
        public const string Fp026PushServer = "Fp026PushServer";

        public const string SystemDownServer="文件下载服务";

        public const string UserLoginCheckServer="用户登录验证服务";

        public const string UserDataLoadServer="用户加载数据服务";

        public const string FaxServer="税控盘检测服务";

        public const string SkpKpRoutingServer="开票路由服务";

        public const string SkpKp026Server="026开票服务";

        public const string SkpKp004Server ="004开票服务";

        public const string SkpKp007Server="007开票服务";

        public const string SkpKpCheckServer="开票验证服务";

        public const string SkpAuthorizationServer="开票验证服务";

    }

   
}
