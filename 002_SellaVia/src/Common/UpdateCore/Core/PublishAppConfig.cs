using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using SellaVia.Common.Util.Helpers;

namespace SellaVia.Common.UpdateCore.Core
{
    /// <summary>
    /// SystemFolder\PublishApp.pubApp written by the publish tool: FTP server of the updates,
    /// version name, publish filters and the list of managed apps.
    /// </summary>
    public class PublishAppConfig
    {
        public string IP { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool UsePassive { get; set; }
        public string FtpBaseFolder { get; set; }
        public string FtpSiteFolder { get; set; }
        /// <summary>
        /// 正式版, 试用版, 公测版, 开发无校验版 ...
        /// </summary>
        public string VersionName { get; set; }
        public bool IsDeubug { get; set; }

        public string PublishSetUpCsharpFolderFilter { get; set; }
        public string PublishSetUpCsharpFileFilter { get; set; }
        public string PublishSetUpCFolderFilter { get; set; }
        public string PublishSetUpCFileFilter { get; set; }
        public string PublishUpdateCsharpFolderFilter { get; set; }
        public string PublishUpdateCsharpFileFilter { get; set; }
        public string PublishUpdateCFolderFilter { get; set; }
        public string PublishUpdateCFileFilter { get; set; }

        public List<UpdateAppConfigMode> UpdateAppConfigs { get; set; } = new List<UpdateAppConfigMode>();

        /// <summary>
        /// With isThrow false a missing or unreadable file gives null instead of an exception.
        /// </summary>
        public static PublishAppConfig LoadFile(string path, bool isThrow)
        {
            try
            {
                PublishAppConfig model = JsonConvert.DeserializeObject<PublishAppConfig>(FileHelper.ReadAllText(path, Encoding.UTF8));
                if (model == null)
                    throw new Exception("发布配置文件为空：" + path);
                return model;
            }
            catch (Exception)
            {
                if (isThrow)
                    throw;
                return null;
            }
        }

        /// <summary>
        /// Loads PublishApp.pubApp of the running program; an app FilePath relative to the install
        /// root is made absolute.
        /// </summary>
        public static PublishAppConfig LoadAllAppConfig(bool isThrow)
        {
            PublishAppConfig model = LoadFile(UpdateParamConfig.PublishAppFilePath, isThrow);
            if (model == null)
                return null;
            if (model.UpdateAppConfigs == null)
                model.UpdateAppConfigs = new List<UpdateAppConfigMode>();
            foreach (UpdateAppConfigMode app in model.UpdateAppConfigs)
            {
                if (!string.IsNullOrEmpty(app.FilePath) && !Path.IsPathRooted(app.FilePath))
                    app.FilePath = UpdateParamConfig.ParentDir + app.FilePath;
            }
            return model;
        }

        /// <summary>
        /// The app list holds no address codes, so every app of the list is returned.
        /// </summary>
        public static PublishAppConfig LoadAllAppConfigByAddressCode(List<string> addressCodes, bool isThrow)
        {
            return LoadAllAppConfig(isThrow);
        }
    }
}
