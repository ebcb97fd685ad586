/*
 * Image helpers: decoding a Base64 string into a GDI+ Image, and redrawing a bitmap at a new pixel
 * size and saving it to a file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SellaVia.SkpSdkApi
{
    public class ApiUtilHelper
    {
        /// <summary>
        /// 根据Base64字符出获取Image
        /// </summary>
        /// <param name="base64ImagetStr"></param>
        /// <returns></returns>
        public static Image GetImageFormBase64Str(string base64ImagetStr)
        {
            byte[] imageBytes = Convert.FromBase64String(base64ImagetStr);
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
            ms.Write(imageBytes, 0, imageBytes.Length);
            // The stream is left open with the Image, since GDI+ needs its source stream for as
            // long as the image lives.
            Image image = Image.FromStream(ms);

            return image;
        }

        /// <summary>
        /// Stretches originBmp to w by h without keeping the aspect ratio, saves it, then disposes
        /// originBmp too, so callers must not use it afterwards.
        /// </summary>
        public static void PicSized(Bitmap originBmp, string filePath, int w, int h, ImageFormat format)
        {
            Bitmap pic = new Bitmap(w, h);
            Graphics gs = Graphics.FromImage(pic);
            gs.InterpolationMode = InterpolationMode.High;
            gs.SmoothingMode = SmoothingMode.HighQuality;
            gs.CompositingQuality = CompositingQuality.HighQuality;
            gs.SmoothingMode = SmoothingMode.AntiAlias;
            gs.DrawImage(originBmp, new Rectangle(0, 0, w, h), new Rectangle(0, 0, originBmp.Width, originBmp.Height), GraphicsUnit.Pixel);

            pic.Save(filePath, format);
            gs.Dispose();
            pic.Dispose();
            originBmp.Dispose();
        }
    }

}
