using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SellaVia.Common.Util.Helpers
{
    public static class CheckHelper
    {
        /// <summary>
        /// Lower-case hex MD5 of the file; throws when the file cannot be read.
        /// </summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(fs), "x2");
            }
        }

        /// <summary>
        /// Same as GetMD5HashFromFile, "" when the file cannot be read.
        /// </summary>
        public static string GetMd5HashFromFileWithTryCatch(string fileName)
        {
            try
            {
                return GetMD5HashFromFile(fileName);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Upper-case hex MD5 of the UTF-8 bytes of the text.
        /// </summary>
        public static string GetMd5HashFromStr(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? "")), "X2");
            }
        }

        private static string ToHex(byte[] hash, string format)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash) sb.Append(b.ToString(format));
            return sb.ToString();
        }

        /// <summary>
        /// True when the drive of the path has at least needSize bytes free; freeSpace gets the free bytes.
        /// </summary>
        public static bool CheckAvailableFreeSpace(string path, long needSize, out long freeSpace)
        {
            string root = Path.GetPathRoot(Path.GetFullPath(path));
            freeSpace = new DriveInfo(root).AvailableFreeSpace;
            return freeSpace >= needSize;
        }
    }
}
