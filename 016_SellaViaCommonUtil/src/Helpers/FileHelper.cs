/*
 * Wraps file reads, writes and deletes around an optional side copy whose path is the target path
 * plus BuckTempExtension. WriteAllText with isSafeWrite writes that copy first, copies it over the
 * target and leaves it in place. ReadAllText falls back to the copy when the target gives nothing,
 * and DeleteJsonFile removes both files. The other methods are standalone helpers for deleting,
 * lock checks, base64 saving, and size and version text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SellaVia.Common.Util.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// Appended to the full path, so "a.json" gets the side copy "a.json.hyBucktemp" in the
        /// same folder.
        /// </summary>
        internal const string BuckTempExtension = ".hyBucktemp";

        /// <summary>
        /// Reads the file; when it is missing, unreadable or empty, reads the safe copy left by WriteAllText.
        /// </summary>
        public static string ReadAllText(string path, Encoding encoding)
        {
            string text = null;
            try
            {
                if (File.Exists(path)) text = File.ReadAllText(path, encoding);
            }
            catch (IOException) { }
            // Null or empty text from the target (missing file, IOException or zero length)
            // triggers the fallback. Only IOException is caught, so other errors, and any error
            // from reading the copy, reach the caller. The result is null when neither file
            // exists.
            if (string.IsNullOrEmpty(text) && File.Exists(path + BuckTempExtension))
                text = File.ReadAllText(path + BuckTempExtension, encoding);
            return text;
        }

        /// <summary>
        /// Writes the text; with isSafeWrite the text goes first to a safe copy (.hyBucktemp) that then replaces the file.
        /// </summary>
        public static void WriteAllText(string path, string text, Encoding encoding, bool isSafeWrite)
        {
            string dir = Path.GetDirectoryName(path);
            // Creates missing parent folders; a bare file name has an empty directory part and is
            // written relative to the current directory.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            if (!isSafeWrite)
            {
                File.WriteAllText(path, text, encoding);
                return;
            }
            string temp = path + BuckTempExtension;
            File.WriteAllText(temp, text, encoding);
            // The side copy is not deleted afterwards, which is what lets ReadAllText fall back to
            // it if the target is later lost or emptied.
            File.Copy(temp, path, true);
        }

        public static void WriteAllText(string path, string text, Encoding encoding, FileShare share)
        {
            // FileMode.Create truncates or creates the file, and share sets what other handles may
            // do meanwhile; unlike the other overload, this one creates no folders.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write, share))
            using (StreamWriter sw = new StreamWriter(fs, encoding))
            {
                sw.Write(text);
            }
        }

        /// <summary>
        /// Deletes a settings file and its safe copy.
        /// </summary>
        public static void DeleteJsonFile(string path)
        {
            DeleteFile(path);
            DeleteFile(path + BuckTempExtension);
        }

        public static bool DeleteFile(string path)
        {
            try
            {
                if (!File.Exists(path)) return true;
                // Clearing attributes first lets read-only files be deleted; a missing file counts
                // as success, and any exception yields false.
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsFileOpen(string path)
        {
            if (!File.Exists(path)) return false;
            try
            {
                // Opening with FileShare.None throws IOException while any other handle is open; a
                // missing file gives false.
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        public static void SaveBase64File(string path, string base64)
        {
            ByteHelper.WriteFile(Convert.FromBase64String(base64), path);
        }

        /// <summary>
        /// Size for display: B, KB, MB or GB with two decimals.
        /// </summary>
        public static string GetDisFileSize(long size)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = size;
            int i = 0;
            // Divides by 1024 until under 1024 or at the last unit, TB: 1536 gives 1.5 at index 1,
            // so "1.5KB"; Math.Abs lets negative sizes scale too.
            while (Math.Abs(value) >= 1024 && i < units.Length - 1)
            {
                value /= 1024;
                i++;
            }
            return Math.Round(value, 2) + units[i];
        }

        public static string GetFileVersion(FileVersionInfo info)
        {
            return info.FileMajorPart + "." + info.FileMinorPart + "." + info.FileBuildPart + "." + info.FilePrivatePart;
        }
    }
}
