using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SellaVia.Common.Util.Helpers
{
    public static class FolderHelper
    {
        /// <summary>
        /// Adds the full names of every file under the folder, sub folders included.
        /// </summary>
        public static void GetAll(DirectoryInfo dir, List<string> files)
        {
            if (!dir.Exists) return;
            foreach (FileInfo f in dir.GetFiles()) files.Add(f.FullName);
            foreach (DirectoryInfo d in dir.GetDirectories()) GetAll(d, files);
        }

        /// <summary>
        /// True when a file under the folder is held open by another program.
        /// </summary>
        public static bool IsDirFileUse(string dir)
        {
            if (!Directory.Exists(dir)) return false;
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Any(FileHelper.IsFileOpen);
        }

        public static long GetDirectorysSize(List<string> dirs)
        {
            return dirs.Sum(d => GetDirectoryLength(d));
        }

        public static long GetDirectoryLength(string dir)
        {
            return GetDirectoryLength(dir, null);
        }

        /// <summary>
        /// Total size of the files under the folder, skipping sub folders whose names are in ignoreDirs.
        /// </summary>
        public static long GetDirectoryLength(string dir, List<string> ignoreDirs)
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            if (!di.Exists) return 0;
            long len = di.GetFiles().Sum(f => f.Length);
            foreach (DirectoryInfo d in di.GetDirectories())
            {
                if (ignoreDirs != null && ignoreDirs.Any(n => string.Equals(n, d.Name, StringComparison.OrdinalIgnoreCase))) continue;
                len += GetDirectoryLength(d.FullName, ignoreDirs);
            }
            return len;
        }

        public static string ChoseFolderPath()
        {
            return ChoseFolderPath("");
        }

        /// <summary>
        /// Lets the user pick a folder; "" when cancelled.
        /// </summary>
        public static string ChoseFolderPath(string selectedPath)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (!string.IsNullOrEmpty(selectedPath) && Directory.Exists(selectedPath)) dialog.SelectedPath = selectedPath;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : "";
            }
        }

        /// <summary>
        /// Lets the user pick a file; "" when cancelled.
        /// </summary>
        public static string OpenFileDialog(string fileName, string title, string pattern, Environment.SpecialFolder startFolder)
        {
            return OpenFile(fileName, title, title + "(" + pattern + ")|" + pattern, Environment.GetFolderPath(startFolder));
        }

        public static string OpenExcle2003Or2007FileDiagle()
        {
            return OpenFile("", "选择Excel文件", "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx", "");
        }

        public static string OpenXmlFileDiagle()
        {
            return OpenFile("", "选择Xml文件", "Xml文件(*.xml)|*.xml", "");
        }

        private static string OpenFile(string fileName, string title, string filter, string initialDirectory)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.FileName = fileName;
                dialog.Title = title;
                dialog.Filter = filter;
                dialog.InitialDirectory = initialDirectory;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }
    }
}
