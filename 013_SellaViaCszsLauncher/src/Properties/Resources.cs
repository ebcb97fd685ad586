/*
 * Supplies the launcher's images as bitmaps generated in code rather than loaded from files. Most
 * properties return a transparent bitmap of a fixed size, while top and left return one pixel of
 * solid blue. Every property read creates a new Bitmap, so repeated reads return distinct objects,
 * and each one keeps its own GDI+ resources until it is disposed.
 */
using System.Drawing;

namespace SellaVia.Cszs.Launcher.Properties
{
    /// <summary>
    /// 界面图片（空白占位图）
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// A new Bitmap is 32-bit ARGB with every pixel zero, which makes it fully transparent.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        // Backgrounds under white text are filled with the window's blue.
        private static Bitmap Fill(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            // Clear paints every pixel opaque RGB (50, 156, 255); the Graphics is disposed by
            // using, and the bitmap passes to the caller.
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.FromArgb(50, 156, 255));
            return bitmap;
        }

        /// <summary>
        /// Only top and left use Fill; each read builds a fresh 1×1 bitmap.
        /// </summary>
        internal static Bitmap top { get { return Fill(1, 1); } }
        internal static Bitmap left { get { return Fill(1, 1); } }
        /// <summary>
        /// The remaining properties differ only in size, from 1×1 to 120×40; the name chooses the
        /// size and nothing else.
        /// </summary>
        internal static Bitmap people { get { return Blank(64, 64); } }
        internal static Bitmap people1 { get { return Blank(64, 64); } }
        internal static Bitmap Tip { get { return Blank(1, 1); } }
        internal static Bitmap USB { get { return Blank(1, 1); } }
        internal static Bitmap wx { get { return Blank(24, 24); } }
        internal static Bitmap zfb { get { return Blank(24, 24); } }
        internal static Bitmap 下载2 { get { return Blank(16, 16); } }
        internal static Bitmap 专票 { get { return Blank(32, 32); } }
        internal static Bitmap 刷新 { get { return Blank(24, 24); } }
        internal static Bitmap 刷新1 { get { return Blank(24, 24); } }
        internal static Bitmap 刷新_获取焦点 { get { return Blank(24, 24); } }
        internal static Bitmap 勾 { get { return Blank(1, 1); } }
        internal static Bitmap 半透明背景 { get { return Blank(1, 1); } }
        internal static Bitmap 发票管理 { get { return Blank(120, 40); } }
        internal static Bitmap 发票管理_hover { get { return Blank(120, 40); } }
        internal static Bitmap 发票管理_获取焦点1 { get { return Blank(120, 40); } }
        internal static Bitmap 头像1 { get { return Blank(64, 64); } }
        internal static Bitmap 对话框 { get { return Blank(1, 1); } }
        internal static Bitmap 小图标_公告 { get { return Blank(16, 16); } }
        internal static Bitmap 开票环境 { get { return Blank(48, 48); } }
        internal static Bitmap 新logo { get { return Blank(32, 32); } }
        internal static Bitmap 更新 { get { return Blank(16, 16); } }
        internal static Bitmap 未清卡 { get { return Blank(1, 1); } }
        internal static Bitmap 未连接_开票 { get { return Blank(120, 40); } }
        internal static Bitmap 正在体检加载 { get { return Blank(32, 32); } }
        internal static Bitmap 电脑环境 { get { return Blank(48, 48); } }
        internal static Bitmap 盘 { get { return Blank(1, 1); } }
        internal static Bitmap 矩形 { get { return Blank(16, 16); } }
        internal static Bitmap 立即体检_hover { get { return Blank(96, 32); } }
        internal static Bitmap 立即体检_pressed { get { return Blank(96, 32); } }
        internal static Bitmap 立即体检_static { get { return Blank(96, 32); } }
        internal static Bitmap 立即开票按钮 { get { return Blank(120, 40); } }
        internal static Bitmap 立即开票按钮_获取焦点 { get { return Blank(120, 40); } }
        internal static Bitmap 立即开票按钮_获取焦点1 { get { return Blank(120, 40); } }
        internal static Bitmap 红灯 { get { return Blank(1, 1); } }
        internal static Bitmap 绿灯 { get { return Blank(1, 1); } }
        internal static Bitmap 设备检测 { get { return Blank(48, 48); } }
        internal static Bitmap 设置 { get { return Blank(16, 16); } }
        internal static Bitmap 进入发票_发票管理 { get { return Blank(120, 40); } }
        internal static Bitmap 进入开票_hover { get { return Blank(120, 40); } }
        internal static Bitmap 问题反馈 { get { return Blank(16, 16); } }
    }
}
