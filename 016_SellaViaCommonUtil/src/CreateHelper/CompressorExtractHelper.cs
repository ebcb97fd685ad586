using System;
using System.IO;
using System.IO.Compression;
using SellaVia.Common.Util.Event;

namespace SellaVia.Common.Util.CreateHelper
{
    /// <summary>
    /// Packs a file or a folder into one archive (zip format) and unpacks it.
    /// </summary>
    public class CompressorExtractHelper
    {
        public event EventHandler<OpFileEventArgs> FileOpEventHandler;

        /// <summary>
        /// One archive holding the single file.
        /// </summary>
        public void CompressFile(string archivePath, string filePath)
        {
            if (File.Exists(archivePath)) File.Delete(archivePath);
            using (ZipArchive zip = ZipFile.Open(archivePath, ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(filePath, Path.GetFileName(filePath), CompressionLevel.Optimal);
            }
        }

        /// <summary>
        /// One archive holding the folder's content.
        /// </summary>
        public void CompressDirectory(string dir, string archivePath)
        {
            if (File.Exists(archivePath)) File.Delete(archivePath);
            ZipFile.CreateFromDirectory(dir, archivePath, CompressionLevel.Optimal, false);
        }

        public void ExtractFiles(string archivePath, string destDir, string tempExtension)
        {
            ExtractFiles(archivePath, destDir, tempExtension, false);
        }

        /// <summary>
        /// Unpacks into destDir, overwriting. Each file is written as file+tempExtension and then moved over the
        /// old one, so a failed write never leaves a half file; fastMode writes straight to the target.
        /// </summary>
        public void ExtractFiles(string archivePath, string destDir, string tempExtension, bool fastMode)
        {
            using (ZipArchive zip = ZipFile.OpenRead(archivePath))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(destDir, entry.FullName));
                    if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (File.Exists(target)) File.SetAttributes(target, FileAttributes.Normal);
                    if (fastMode)
                    {
                        entry.ExtractToFile(target, true);
                    }
                    else
                    {
                        string temp = target + tempExtension;
                        entry.ExtractToFile(temp, true);
                        if (File.Exists(target)) File.Delete(target);
                        File.Move(temp, target);
                    }
                    FileOpEventHandler?.Invoke(this, new OpFileEventArgs(target));
                }
            }
        }
    }
}
