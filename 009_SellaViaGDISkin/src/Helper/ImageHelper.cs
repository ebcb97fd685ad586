/*
 * Converts a base64 string or an icon-bearing file into a GDI+ Image.
 */
using System;
using System.Drawing;
using System.IO;

namespace SellaVia.GDISkin.Helper
{
    public static class ImageHelper
    {
        /// <summary>
        /// Base64 字符串转图片（可带 data:image/...;base64, 前缀）
        /// </summary>
        public static Image GetImageFormBase64Str(string base64Str)
        {
            int i = base64Str.IndexOf("base64,", StringComparison.Ordinal);
            // Skips the 7 characters of the marker, so a data-URI prefix is dropped; a string
            // without the marker is decoded whole.
            if (i >= 0) base64Str = base64Str.Substring(i + 7);
            byte[] bytes = Convert.FromBase64String(base64Str);
            // The stream is left open because GDI+ needs its source stream for the Image's whole
            // lifetime.
            return Image.FromStream(new MemoryStream(bytes));
        }

        /// <summary>
        /// 取图标文件（.ico 或程序文件）的图标图片
        /// </summary>
        public static Image FromIconFile(string path)
        {
            if (Path.GetExtension(path).Equals(".ico", StringComparison.OrdinalIgnoreCase))
            {
                using (var icon = new Icon(path)) return icon.ToBitmap();
            }
            using (var icon = Icon.ExtractAssociatedIcon(path)) return icon.ToBitmap();
        }
    }
}
