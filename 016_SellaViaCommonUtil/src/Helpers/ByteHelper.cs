/*
 * Writes bytes to a path, creating a missing parent folder first and replacing any existing file.
 */
using System.IO;

namespace SellaVia.Common.Util.Helpers
{
    public static class ByteHelper
    {
        public static void WriteFile(byte[] data, string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(path, data);
        }
    }
}
