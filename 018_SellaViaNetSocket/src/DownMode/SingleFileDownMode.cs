/*
 * Stores a user's download list as indented JSON and, for each file, a smaller compact JSON with
 * its URL, save name and size. The list comes back through SystemDownManagerMode.LoadFile, and the
 * members marked JsonIgnore return as their defaults after a load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace SellaVia.NetSocket.Util.DownMode
{
    /// <summary>
    /// 下载地址类型：Ftp 走FTP服务器，其余走http地址
    /// </summary>
    public enum UrlType
    {
        /// <summary>
        /// Newtonsoft writes this enum as its number by default, so saved lists hold 0, 1 or 2.
        /// Reordering or inserting members would change what existing files mean.
        /// </summary>
        OutCustomDownUrl,
        接口,
        Ftp,
        FTP = Ftp
    }

    /// <summary>
    /// 单个文件下载任务
    /// </summary>
    public class SingleFileDownMode
    {
        [JsonIgnore]
        public object LockHelper { get; } = new object();
        [JsonIgnore]
        public bool IsStart { get; set; }
        /// <summary>
        /// Holds the object doing the transfer. SystemDownHelper.RequestStopDown aborts it when it
        /// is an FtpClient or an HttpDownLoadFile.
        /// </summary>
        [JsonIgnore]
        public object DownHandTag { get; set; }
        public bool IsTempDown { get; set; }
        public bool IsDownFinish { get; set; }
        public bool IsNeedPopDownFinish { get; set; }
        public UrlType UrlType { get; set; }
        public string TaskId { get; set; }
        public string UserId { get; set; }
        public string BllType { get; set; }
        public string BusinessDesc { get; set; }
        public int LiveListDay { get; set; }
        public string DownFileUrl { get; set; }
        public string DownFileUrlDir { get; set; }
        public string DownFileName { get; set; }
        public string SaveFileDir { get; set; }
        public string SaveFileName { get; set; }
        public string SaveFilePath { get; set; }
        /// <summary>
        /// 文件总大小（字节）
        /// </summary>
        public long FileSize { get; set; }
        public int DownPrecent { get; set; }
        public string TipMsg { get; set; }
        public DateTime StartDownTime { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// 用户的下载列表，保存在 &lt;skpbh&gt;.DownFile
    /// </summary>
    public class SystemDownManagerMode
    {
        public static object LockHelper { get; } = new object();

        public List<SingleFileDownMode> DownFiles { get; set; } = new List<SingleFileDownMode>();

        public void SaveFile(string path)
        {
            // The path needs a directory part: for a bare file name GetDirectoryName gives an
            // empty string, which CreateDirectory rejects.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        /// <summary>
        /// 读取下载列表，未完成的按临时文件大小算出进度；文件不存在或损坏时得到空列表
        /// </summary>
        public static SystemDownManagerMode LoadFile(string path, string tempExtesion)
        {
            SystemDownManagerMode manager = null;
            try
            {
                if (File.Exists(path))
                    manager = JsonConvert.DeserializeObject<SystemDownManagerMode>(File.ReadAllText(path));
            }
            catch (Exception)
            {
            }
            // A saved literal null also deserializes to null and ends here as an empty manager.
            manager = manager ?? new SystemDownManagerMode();
            // A saved "DownFiles": null would otherwise leave the list null and break the loop
            // below.
            manager.DownFiles = manager.DownFiles ?? new List<SingleFileDownMode>();
            foreach (SingleFileDownMode item in manager.DownFiles)
            {
                string temp = item.SaveFilePath + tempExtesion;
                // Example: a 512000-byte temp file with a FileSize of 1024000 gives 50. The cap of
                // 99 keeps any unfinished task below 100, and a FileSize of 0 is skipped rather
                // than divided by. Finished entries keep their saved value.
                if (!item.IsDownFinish && item.FileSize > 0 && File.Exists(temp))
                    item.DownPrecent = (int)Math.Min(99, new FileInfo(temp).Length * 100 / item.FileSize);
            }
            return manager;
        }
    }

    /// <summary>
    /// 下载配置文件（保存在 文件名+配置扩展名）
    /// </summary>
    public class DownFileConfig
    {
        public string DownFileUrl { get; set; }
        public string SaveFileName { get; set; }
        public long FileSize { get; set; }

        public void SaveFile(string path)
        {
            // Unlike SystemDownManagerMode.SaveFile, this does not create the folder, so the
            // directory must already exist.
            File.WriteAllText(path, JsonConvert.SerializeObject(this));
        }
    }
}
