using System;
using System.IO;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Common.Util.CreateHelper
{
    public static class FileFolderHelper
    {
        /// <summary>
        /// Names the files of destDir that copying srcDir would overwrite and that are held open; "" when none.
        /// </summary>
        public static string CheckCopyOrriveWriteFileIsIpen(string srcDir, string destDir)
        {
            string msg = "";
            if (!Directory.Exists(srcDir)) return msg;
            string src = Path.GetFullPath(srcDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(destDir, f.Substring(src.Length + 1));
                if (FileHelper.IsFileOpen(target)) msg += target + "被占用" + Environment.NewLine;
            }
            return msg;
        }
    }
}
