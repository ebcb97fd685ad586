/*
 * Supplies the button images that the designers use as properties. Each property returns the same
 * kind of empty 143×45 bitmap.
 */
using System.Drawing;

namespace SellaVia.ImportInvoiceLauncher.Properties
{
    /// <summary>
    /// 按钮图片（空白占位图）
    /// </summary>
    internal static class Resources
    {
        // Every button using these (ImportExcleKpControl, FpkjQueryControl, InvoiceQueryDetailsControl) is laid out
        // 143 x 45, and the designers size the ImageButtons from the image (AutoSize).
        private static Bitmap Blank()
        {
            // Each call builds a new fully transparent 32-bit ARGB image, so every property access
            // allocates a new Bitmap that its caller owns.
            return new Bitmap(143, 45);
        }

        /// <summary>
        /// Both the plain and the numbered variants of each name go through Blank, so every button
        /// state gets the same image.
        /// </summary>
        internal static Bitmap 下载发票 { get { return Blank(); } }
        internal static Bitmap 下载发票1 { get { return Blank(); } }
        internal static Bitmap 下载发票2 { get { return Blank(); } }
        internal static Bitmap 下载发票3 { get { return Blank(); } }
        internal static Bitmap 发票开具 { get { return Blank(); } }
        internal static Bitmap 发票开具2 { get { return Blank(); } }
        internal static Bitmap 发票开具3 { get { return Blank(); } }
        internal static Bitmap 导入excel { get { return Blank(); } }
        internal static Bitmap 导入excel2 { get { return Blank(); } }
        internal static Bitmap 导入excel3 { get { return Blank(); } }
        internal static Bitmap 导出excel { get { return Blank(); } }
        internal static Bitmap 导出excel2 { get { return Blank(); } }
        internal static Bitmap 导出excel3 { get { return Blank(); } }
        internal static Bitmap 导出txt { get { return Blank(); } }
        internal static Bitmap 导出txt2 { get { return Blank(); } }
        internal static Bitmap 导出txt3 { get { return Blank(); } }
        internal static Bitmap 批量打印 { get { return Blank(); } }
        internal static Bitmap 批量打印2 { get { return Blank(); } }
        internal static Bitmap 批量打印3 { get { return Blank(); } }
        internal static Bitmap 推送发票 { get { return Blank(); } }
        internal static Bitmap 推送发票2 { get { return Blank(); } }
        internal static Bitmap 推送发票3 { get { return Blank(); } }
        internal static Bitmap 新建推送 { get { return Blank(); } }
        internal static Bitmap 新建推送2 { get { return Blank(); } }
        internal static Bitmap 新建推送3 { get { return Blank(); } }
        internal static Bitmap 查看发票1 { get { return Blank(); } }
        internal static Bitmap 查看发票2 { get { return Blank(); } }
        internal static Bitmap 查看发票3 { get { return Blank(); } }
        internal static Bitmap 查询 { get { return Blank(); } }
        internal static Bitmap 查询2 { get { return Blank(); } }
        internal static Bitmap 查询3 { get { return Blank(); } }
        internal static Bitmap 移除待开票数据 { get { return Blank(); } }
        internal static Bitmap 移除待开票数据2 { get { return Blank(); } }
        internal static Bitmap 移除待开票数据3 { get { return Blank(); } }
        internal static Bitmap 返回首页 { get { return Blank(); } }
        internal static Bitmap 返回首页2 { get { return Blank(); } }
        internal static Bitmap 返回首页3 { get { return Blank(); } }
    }
}
