/*
 * Holds one app's version manifest and, during a download, its live progress. Header fields and
 * UpdateFileList go to JSON through GetSaveJson and SaveFile and come back through
 * LoadSoftVersion. The progress properties are JsonIgnore and raise PropertyChanged on every set,
 * so they never reach the file. PopuAllDirectory fills a manifest's file list by walking a folder
 * tree, and CloneMain gives a header-only copy to fill that way.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Common.UpdateCore.Core
{
    /// <summary>
    /// The version manifest of one app (App\App.vs): version, release notes and the file list with
    /// MD5s; while downloading it also carries the progress shown in the download list.
    /// </summary>
    public class PublishFileVs : BaseDownMode, INotifyPropertyChanged
    {
        public string SoftName { get; set; }
        public string AppVesion { get; set; }
        public string AppFolder { get; set; }
        public string PublishVersionFolder { get; set; }
        public DateTime PublishTime { get; set; }
        public string PublishDes { get; set; }
        public string BugFixDes { get; set; }
        public string PublishToolVersion { get; set; }
        public bool IsNeedBuckUp { get; set; }
        public bool Enabled { get; set; }

        #region 下载进度
        private int _needDownFileCount, _currentFinishDownFileCount, _totalPrecent;
        private long _needDownSize, _currentDownFileSize, _currentDownPrecent;
        private string _currentDownFileName, _tipMsg;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value is unchanged;
        /// CallerMemberName supplies the property name, so each setter only passes its field.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        [JsonIgnore] public int NeedDownFileCount { get => _needDownFileCount; set => Set(ref _needDownFileCount, value); }
        [JsonIgnore] public long NeedDownSize { get => _needDownSize; set => Set(ref _needDownSize, value); }
        [JsonIgnore] public int CurrentFinishDownFileCount { get => _currentFinishDownFileCount; set => Set(ref _currentFinishDownFileCount, value); }
        /// <summary>
        /// Unlike the neighbouring properties, setting CurrentDownFile raises no PropertyChanged.
        /// </summary>
        [JsonIgnore] public LocalFile CurrentDownFile { get; set; }
        [JsonIgnore] public long CurrentDownFileSize { get => _currentDownFileSize; set => Set(ref _currentDownFileSize, value); }
        [JsonIgnore] public string CurrentDownFileName { get => _currentDownFileName; set => Set(ref _currentDownFileName, value); }
        [JsonIgnore] public long CurrentDownPrecent { get => _currentDownPrecent; set => Set(ref _currentDownPrecent, value); }
        [JsonIgnore] public int TotalPrecent { get => _totalPrecent; set => Set(ref _totalPrecent, value); }
        [JsonIgnore] public string TipMsg { get => _tipMsg; set => Set(ref _tipMsg, value); }

        /// <summary>
        /// Share of the files to download that are finished, in percent.
        /// </summary>
        public void ChangeTotalPrecent()
        {
            // The 100L makes the product a long, so large counts cannot overflow int before the
            // division; with no files to download the result is 100. Example: 3 of 8 files done
            // gives 300 / 8 = 37, truncated.
            TotalPrecent = NeedDownFileCount == 0 ? 100 : (int)(CurrentFinishDownFileCount * 100L / NeedDownFileCount);
        }
        #endregion

        /// <summary>
        /// Copy of the manifest header with an empty file list and no progress.
        /// </summary>
        public PublishFileVs CloneMain()
        {
            // UpdateFileList is not copied, so the clone starts with the empty list created by
            // BaseDownMode; progress fields stay at their defaults.
            return new PublishFileVs
            {
                SoftName = SoftName, AppVesion = AppVesion, AppFolder = AppFolder, PublishVersionFolder = PublishVersionFolder,
                PublishTime = PublishTime, PublishDes = PublishDes, BugFixDes = BugFixDes, PublishToolVersion = PublishToolVersion,
                IsNeedBuckUp = IsNeedBuckUp, Enabled = Enabled
            };
        }

        public string GetSaveJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public static void SaveFile(string path, string json, bool isBuckUp)
        {
            // Creates the target folder first so writing a manifest into a new app folder does not
            // fail.
            string dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            FileHelper.WriteAllText(path, json, Encoding.UTF8, isBuckUp);
        }

        /// <summary>
        /// Returns null and puts the reason in msg when the file cannot be read or parsed.
        /// </summary>
        public static PublishFileVs LoadSoftVersion(string path, ref string msg)
        {
            try
            {
                PublishFileVs vs = JsonConvert.DeserializeObject<PublishFileVs>(FileHelper.ReadAllText(path, Encoding.UTF8));
                // JSON that deserializes to null yields null with msg set and no exception, so
                // callers must check the return value, not only msg.
                if (vs == null)
                    msg = "版本文件为空：" + path;
                return vs;
            }
            catch (Exception ex)
            {
                msg = "读取版本文件异常：" + path + "," + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Adds every file below dir except version files to target's list, with its path relative
        /// to relativeBase and its MD5.
        /// </summary>
        public void PopuAllDirectory(PublishFileVs target, DirectoryInfo dir, string relativeBase)
        {
            // Full path with trailing separators removed, so Substring(baseDir.Length + 1) below
            // skips exactly one separator. Example: base C:\Inst and file C:\Inst\App\a.dll give
            // App\a.dll. Every file is expected to lie below relativeBase.
            string baseDir = Path.GetFullPath(relativeBase).TrimEnd('\\', '/');
            foreach (FileInfo file in dir.GetFiles())
            {
                // Skips manifest files by their VersionExtesion suffix so a manifest never lists
                // itself; the comparison is case-sensitive.
                if (file.Name.EndsWith(UpdateParamConfig.VersionExtesion))
                    continue;
                string fullName = Path.GetFullPath(file.FullName);
                target.UpdateFileList.Add(new LocalFile
                {
                    RelativePath = fullName.Substring(baseDir.Length + 1),
                    FileMd5 = CheckHelper.GetMD5HashFromFile(fullName)
                });
            }
            // Recurses with the same relativeBase, so nested paths stay relative to the one root;
            // the method reads no state of this instance, only target.
            foreach (DirectoryInfo sub in dir.GetDirectories())
                PopuAllDirectory(target, sub, relativeBase);
        }
    }
}
