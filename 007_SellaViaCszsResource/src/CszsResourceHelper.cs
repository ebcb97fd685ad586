/*
 * Loads images and files embedded as manifest resources in this class's own assembly. Each public
 * method builds a resource name from a prefix constant, the caller's file name and an extension,
 * then opens that resource through the shared _assembly field. Most methods return a
 * System.Drawing image. SaveFile instead writes a resource's raw bytes to disk, but only when the
 * target path does not already exist.
 */
using System.IO;
using System.Reflection;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Cszs.Resource
{
    public class CszsResourceHelper
    {
        /// <summary>
        /// Each prefix constant is joined directly to a file name and extension, so
        /// GetTabBitmap("home") reads "SellaVia.Cszs.Resource.Images.TabImage.home.png".
        /// </summary>
        public const string RecommAppPath =
            "SellaVia.Cszs.Resource.Images.RecommApp.";

        public const string TabImagePath =
            "SellaVia.Cszs.Resource.Images.TabImage.";

        public const string ShortcutTpyePng =
            "SellaVia.Cszs.Resource.Images.ShortcutTpyePng.";

        public const string MyShortcutPath =
            "SellaVia.Cszs.Resource.Images.ShortcutIco.";

        public const string ShortcutConfig =
            "SellaVia.Cszs.Resource.Images.ShortcutConfig.";

        public const string CszsPng =
            "SellaVia.Cszs.Resource.Images.CszsPng.";


        public const string Cszskp =
            "SellaVia.Cszs.Resource.kp.";

        public const string CszsKpPlugin =
            "SellaVia.Cszs.Resource.Images.kpPlugin.";

        public static System.Drawing.Image GetKpPlugin(string fileName, string extend)
        {
            // The caller passes the extension with its dot, so ("a", ".png") reads
            // "SellaVia.Cszs.Resource.Images.kpPlugin.a.png".
            string imgFilePath = CszsKpPlugin + fileName + extend;
            Stream stream = _assembly.GetManifestResourceStream(imgFilePath);
            return System.Drawing.Image.FromStream(stream);
        }

        public static System.Drawing.Bitmap GetRecommAppPathBitmap(string fileName)
        {
            string imgFilePath = RecommAppPath + fileName + ".png";
            Stream stream = _assembly.GetManifestResourceStream(imgFilePath);
            return new System.Drawing.Bitmap(System.Drawing.Image.FromStream(stream));
        }

        public static System.Drawing.Bitmap GetTabBitmap(string fileName)
        {
            try
            {
                // Any exception thrown while looking up or decoding the resource is caught, and
                // the method returns null instead.
                string imgFilePath = TabImagePath + fileName + ".png";
                Stream stream = _assembly.GetManifestResourceStream(imgFilePath);
                return new System.Drawing.Bitmap(System.Drawing.Image.FromStream(stream));
            }
            catch (System.Exception)
            {

                return null;
            }

        }

        public static System.Drawing.Image GetSysMyShortcut(string fileName)
        {
            string imgFilePath = MyShortcutPath + fileName + ".ico";
            Stream stream = _assembly.GetManifestResourceStream(imgFilePath);
            // When no icon exists under the requested name, the method loads a fixed fallback icon
            // from the same ShortcutIco folder.
            if (stream == null)
            {
                imgFilePath = "SellaVia.Cszs.Resource.Images.ShortcutIco.app未知.ico";
                stream = _assembly.GetManifestResourceStream(imgFilePath);
            }
            // The stream, icon and bitmap are disposed in reverse order once the return expression
            // has been evaluated.
            using (stream)
            using (System.Drawing.Icon icon = new System.Drawing.Icon(stream))
            using (System.Drawing.Bitmap bitmap = icon.ToBitmap())
            {
                // The colour passed to GetHbitmap is used as the background for the GDI bitmap.
                return System.Drawing.Image.FromHbitmap(bitmap.GetHbitmap(System.Drawing.Color.FromArgb(242, 249, 238)));
            }
        }

        public static System.Drawing.Image GetSysMyShortcutConfig(string fileName)
        {
            string imgFilePath = ShortcutConfig + fileName + ".png";
            Stream stream = _assembly.GetManifestResourceStream(imgFilePath);
            return System.Drawing.Image.FromStream(stream);
        }

        public static System.Drawing.Image SysMyShortcutType(string fileName)
        {
            string imgFilePath = ShortcutTpyePng + fileName + ".png";
            Stream stream = _assembly.GetManifestResourceStream(imgFilePath);
            return System.Drawing.Image.FromStream(stream);
        }

        public static System.Drawing.Image GetCszsPng(string fileName)
        {
            string imgFilePath = CszsPng + fileName + ".png";
            Stream stream = _assembly.GetManifestResourceStream(imgFilePath);
            return System.Drawing.Image.FromStream(stream);
        }

        /// <summary>
        /// 用资源文件保存一个文件
        /// </summary>
        public static void SaveFile(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                // 存在，不需要操作
            }
            else
            {
                // 不存在 用资源文件保存一个
                string fileName = Path.GetFileName(filePath);
                // Only the file name part of the path is used, so every target directory maps to
                // the same kp resource.
                string imgFilePath = Cszskp + fileName;

                byte[] fileData = null;
                // The resource name is the file name under the kp folder, so saving "C:\x\a.dat"
                // reads the embedded "SellaVia.Cszs.Resource.kp.a.dat".
                using (Stream stream = _assembly.GetManifestResourceStream(imgFilePath))
                {
                    // The buffer is sized to the whole resource, which is then read with a single
                    // Read call.
                    fileData = new byte[stream.Length];
                    stream.Read(fileData, 0, (int)stream.Length);
                    stream.Close();
                }
                // The bytes are written to a ".temp" file beside the target first and then
                // renamed, so a partial write never appears under the final name.
                try
                {
                    //将byte[]保存到本地
                    ByteHelper.WriteFile(fileData, filePath + ".temp");

                    // The target's existence is checked again, because the file may have been
                    // created since the first check.
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                    else
                    {
                        // The temp file is renamed into place only in this branch, when the target
                        // is still missing.
                        System.IO.File.Move(filePath + ".temp", filePath);
                    }
                }
                catch (System.Exception)
                {


                }

            }
        }

        /// <summary>
        /// Static field initializers run before any static method here executes, so every lookup
        /// uses the assembly that contains this class.
        /// </summary>
        private static Assembly _assembly = Assembly.GetExecutingAssembly();

    }
}
