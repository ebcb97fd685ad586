using Newtonsoft.Json;
using System;
using System.Drawing;

namespace SellaVia.Cszs.Mode.MyShortcut
{
    public class MyShortcutMode
    {
        public MyShortcutMode()
        {
            AppTaxType = AppTaxType.All;
            AppRunConfig = new AppRunMode();
            AppPublishConfig = new AppPublishMode();
            AppDownConfig = new AppDownMode();
            AppSetUpConfig = new AppSetUpMode();
            // Guid.ToString gives lowercase hex, the same form ShortcutWarper.ReadFile forces on
            // stored values when loading.
            AppGuid = Guid.NewGuid().ToString();
            IsAnonymousLoginEnable = true;
            Version = "0.0.0.1";
            IsSystemTemplate = false;
            ShortcutName = "";
            IsCanConfig = true;
        }

        public string Version { get; set; }

        public string AppGuid { get; set; }

        public string AppId { get; set; }

        public bool IsCanConfig { get; set; }

        public bool IsUserCreate { get; set; }

        public bool IsSystemTemplate { get; set; }

        public int DisplayIndex { get; set; }

        public string AppName { get; set; }

        public string UrlName { get; set; }

        public string AppFileName { get; set; }

        public string HostName { get; set; }

        public string ShortcutName { get; set; }

        public string MoudleName { get; set; }

        public string LinkNames { get; set; }

        public AppRunMode AppRunConfig { get; set; }
        public AppPublishMode AppPublishConfig { get; set; }
        public AppDownMode AppDownConfig { get; set; }

        public AppSetUpMode AppSetUpConfig { get; set; }



        /// <summary>
        /// 应用开发公司
        /// </summary>
        public string AppDevCompanly
        {
            get; set;
        }


        /// <summary>
        /// Excluded from JSON, so after loading from a file the icon is null unless the caller sets
        /// it.
        /// </summary>
        [JsonIgnore]
        public Image AppIcon { get; set; }

        public bool IsAnonymousLoginEnable { get; set; }


        /// <summary>
        /// 应用类别
        /// </summary>
        public string AppType
        {
            get; set;
        }


        /// <summary>
        /// 应用服务类别
        /// </summary>
        public AppTaxType AppTaxType
        {
            get; set;
        }

        /// <summary>
        /// 搜索文件
        /// </summary>
        public string SearchFiles
        {
            get; set;
        }



    }
}
