/*
 * Copies folder trees with name filters and deletes folders and files, resetting attributes first
 * because read-only files cannot be overwritten or deleted. A copy raises the start event once,
 * the file event after each copied file, and the finish event once; if the copy throws, no finish
 * event follows. The delete methods fail differently: DeleteDir retries and returns a bool,
 * DeleteFile catches and returns false, DeleteFileByDirectory lets exceptions escape, and
 * DeleteFileByDay silently skips files it cannot delete.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using SellaVia.Common.Util.Event;

namespace SellaVia.Common.Util.CreateHelper
{
    /// <summary>
    /// Folder copy and delete with progress events.
    /// </summary>
    public class FolderOpHelper
    {
        public FolderOpHelper() : this("")
        {
        }

        public FolderOpHelper(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public event EventHandler<OpStartEventArgs> StartOpEventHandler;
        public event EventHandler<OpFileEventArgs> FileOpEventHandler;
        public event EventHandler<OpFinishEventArgs> FinishOpEventHandler;

        public void CopyFolder(string srcDir, string destDir)
        {
            CopyFolder(srcDir, destDir, "", "");
        }

        /// <summary>
        /// Copies the folder over destDir, overwriting files. folderFilter and fileFilter are comma-separated
        /// names to skip (a file filter may also be an extension such as ".pdb" or "*.pdb").
        /// </summary>
        public void CopyFolder(string srcDir, string destDir, string folderFilter, string fileFilter)
        {
            string[] folders = Split(folderFilter), files = Split(fileFilter);
            StartOpEventHandler?.Invoke(this, new OpStartEventArgs(srcDir, "复制" + srcDir + "到" + destDir));
            Copy(new DirectoryInfo(srcDir), destDir, folders, files);
            FinishOpEventHandler?.Invoke(this, new OpFinishEventArgs("复制" + srcDir + "到" + destDir));
        }

        private void Copy(DirectoryInfo src, string destDir, string[] folders, string[] files)
        {
            // The target folder is created even when every file in it is filtered out.
            if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
            foreach (FileInfo f in src.GetFiles())
            {
                // A file is skipped when a filter equals its name (ignoring case), or when a
                // filter without leading asterisks starts with a dot and equals its extension.
                // With "app.config,*.pdb", App.Config and x.PDB are both skipped, while a bare
                // "pdb" filter matches only a file named exactly pdb.
                if (files.Any(p => string.Equals(p, f.Name, StringComparison.OrdinalIgnoreCase)
                    || (p.TrimStart('*').StartsWith(".") && string.Equals(p.TrimStart('*'), f.Extension, StringComparison.OrdinalIgnoreCase)))) continue;
                string target = Path.Combine(destDir, f.Name);
                // CopyTo with overwrite fails on a read-only target, so the target's attributes
                // are reset first.
                if (File.Exists(target)) File.SetAttributes(target, FileAttributes.Normal);
                f.CopyTo(target, true);
                FileOpEventHandler?.Invoke(this, new OpFileEventArgs(target));
            }
            foreach (DirectoryInfo d in src.GetDirectories())
            {
                // Folder filters match a folder's own name at any depth, and skipping a folder
                // skips its whole subtree.
                if (folders.Any(p => string.Equals(p, d.Name, StringComparison.OrdinalIgnoreCase))) continue;
                Copy(d, Path.Combine(destDir, d.Name), folders, files);
            }
        }

        private static string[] Split(string filter)
        {
            // A null filter counts as empty; entries are trimmed and empty ones dropped, so " a,
            // ,b " gives a and b.
            return (filter ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
        }

        public bool DeleteDir(string dir)
        {
            return DeleteDir(dir, 1);
        }

        /// <summary>
        /// Deletes the folder, trying up to tryCount times (files may still be held by a stopping program).
        /// </summary>
        public bool DeleteDir(string dir, int tryCount)
        {
            // A tryCount of zero or less still makes one attempt; each failed attempt waits 100
            // ms.
            for (int i = 0; i < Math.Max(1, tryCount); i++)
            {
                try
                {
                    if (!Directory.Exists(dir)) return true;
                    foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories)) File.SetAttributes(f, FileAttributes.Normal);
                    Directory.Delete(dir, true);
                    return true;
                }
                catch (Exception)
                {
                    Thread.Sleep(100);
                }
            }
            // After the last failed attempt, the result is whether the folder happens to be gone
            // anyway.
            return !Directory.Exists(dir);
        }

        public bool DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the folder with its files and sub folders.
        /// </summary>
        public void DeleteFileByDirectory(DirectoryInfo dir)
        {
            if (!dir.Exists) return;
            foreach (FileInfo f in dir.GetFiles())
            {
                f.Attributes = FileAttributes.Normal;
                f.Delete();
            }
            foreach (DirectoryInfo d in dir.GetDirectories()) DeleteFileByDirectory(d);
            // The non-recursive Delete succeeds only because all files and sub folders were
            // removed first.
            dir.Delete();
        }

        /// <summary>
        /// Deletes the files under the folder last written more than days days ago.
        /// </summary>
        public void DeleteFileByDay(string dir, int days)
        {
            if (!Directory.Exists(dir)) return;
            // With days 7 the limit is seven 24-hour days before now. Only files are removed;
            // folders stay.
            DateTime limit = DateTime.Now.AddDays(-days);
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                if (File.GetLastWriteTime(f) < limit) DeleteFile(f);
            }
        }
    }
}
