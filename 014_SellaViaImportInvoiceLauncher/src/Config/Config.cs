/*
 * Holds constants for the user interface. Three colours mark normal, tip and warning status text,
 * a set of messages is shown while long operations run, and TabMouldeConst holds tab titles. There
 * is no behaviour, only values read by other code.
 */
using System.Drawing;
using SellaVia.Cszs.Mode;

namespace SellaVia.ImportInvoiceLauncher.Config
{
    public class SystemTipMsg
    {
        /// <summary>
        /// Color values cannot be const, so these are static fields that other code can reassign at
        /// run time.
        /// </summary>
        public static Color NorlColor = Color.White;

        public static Color TipColor = Color.MediumVioletRed;

        public static Color WarColor = Color.Red;

        public const string QueryDb = "正在查询,请等待......";

        public const string DoWorkNow = "正在处理,请耐心等待......";

        public const string SysData = "正在同步发票数据,入库成功后即可进行查询，请等待......";

        public const string CreatePdfNow = "生成生成电票,请等待......";

        public const string ExportExcle = "正在导出excle,请等待......";

        public const string CheckShortCut = "正在检测快捷方式的合法性,请等待......";

        public const string CheckNow = "正在检测,请等待......";

        public const string UpLoad = "正在上传......";
    }


    public class TabMouldeConst
    {
        public const string HomePage = "首页";

        public const string ImportExcleKp = "导入开票";

        public const string InvoiceQuery = "开票结果查询";
    }
}
