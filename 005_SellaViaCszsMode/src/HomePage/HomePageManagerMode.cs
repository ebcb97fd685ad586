/*
 * Bundles what the home page shows: the tax disc record, the user's shortcut applications,
 * recommended applications, information and announcement lists, version and start-time text, and
 * the login account with a logged-in flag.
 */
using System.Collections.Generic;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.RecommendedApplication;
using SellaVia.Cszs.Mode.Information;
using SellaVia.Cszs.Mode.Announcement;
using SellaVia.Cszs.Mode.CheckSystem;
using SellaVia.Cszs.Mode.Common;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.Cszs.Mode.Config;

namespace SellaVia.Cszs.Mode.HomePage
{
    /// <summary>
    /// No constructor initializes the lists, so each collection property is null until assigned and
    /// callers must check before iterating; IsLogin starts false.
    /// </summary>
    public class HomePageManagerMode
    {
        /// <summary>
        /// 税盘信息
        /// </summary>
        public T_RegSkpxx TaxDisc { get; set; }
        /// <summary>
        /// 快捷方式流应用程序  
        /// </summary>

        public List<MyShortcutMode> MyAppliactions { get; set; }  
        /// <summary>
        /// 用户订阅服务 
        /// </summary>
        public List<RecommendedApplicationMode> RecommendedApplications { get; set; }
        /// <summary>
        /// 资讯
        /// </summary>
        public List<InformationMode> Informations { get; set; }

        /// <summary>
        /// 公告
        /// </summary>
        public List<AnnouncementMode> Announcements { get; set; }
        /// <summary>
        /// 应用版本
        /// </summary>
        public string AppVesion { get; set; }
        /// <summary>
        /// 开启时间
        /// </summary>
        public string StartTime { get; set; }       
        /// <summary>
        /// 登入账户
        /// </summary>
        public AccountLoginMode AccountLogin { get; set; }
        /// <summary>
        /// 是否登录
        /// </summary>
        public bool IsLogin { get; set; }
    }   
}
