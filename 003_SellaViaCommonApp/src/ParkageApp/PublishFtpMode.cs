/*
 * Describes one FTP publish target (host, port, credentials, passive flag, base and site
 * directories) and persists lists of them as a UTF-8 JSON file. SaveFile and LoadFile are the
 * matching write and read halves of that file.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using SellaVia.Common.Util;
using Newtonsoft;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;


namespace SellaVia.CommonApp.ParkageApp
{
    /// <summary>
    /// 需要更新的ftp服务器
    /// </summary>
    public class PublishFtpMode
    {

        public PublishFtpMode()
        {
            // Only VersionName gets a default here; the other string properties stay null until
            // they are set.
            VersionName = "";
        }

        /// <summary>
        /// 别名
        /// </summary>
        public string DisName { get; set; }

        /// <summary>
        /// 主机名
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// 版本名
        /// </summary>
        public string VersionName { get; set; }

        /// <summary>
        /// 被动模式
        /// </summary>
        public bool UsePassive { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 加密后的密码
        /// </summary>
        public string key { get; set; }

        /// <summary>
        /// 更新的根路径
        /// </summary>
        public string FtpBaseDir { get; set; }

        /// <summary>
        /// 要更新的网站目录
        /// </summary>
        public string SiteDirName { get; set; }

        /// <summary>
        /// 保存文件
        /// </summary>
        public static void SaveFile(string path, List<PublishFtpMode> publishFtpModes)
        {
            string dir = Path.GetDirectoryName(path);
            // A bare file name such as "list.json" yields an empty directory, so nothing is
            // created and the file lands relative to the current directory.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Every public property is serialized, including key.
            string str = JsonConvert.SerializeObject(publishFtpModes);
            str = JsonHelper.ConvertJsonString(str);
            FileHelper.WriteAllText(path, str, System.Text.Encoding.UTF8, true);
        }

        /// <summary>
        /// 读取列表
        /// </summary>
        public static List<PublishFtpMode> LoadFile(string path)
        {
            string str = FileHelper.ReadAllText(path,System.Text.Encoding.UTF8);
            // Json.NET ignores JSON fields that have no matching property by default.
            return JsonConvert.DeserializeObject<List<PublishFtpMode>>(str);
        }
    }
}
