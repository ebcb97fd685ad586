/*
 * Turns a login reply into a fully loaded user and then announces that the data is ready. The
 * handler first stores the login in EventMatcherHelper.SkpLogin and then calls LoadUserConfig.
 * LoadUserConfig fills in the same UserLoginMode object and raises UserLoadDataEvent with it. For
 * User logins it saves the last login address, registers the shortcut file and writes the device
 * file into the personal folder. It also checks the invoicing parameters, matches a
 * network-settings row by site code and reads the local database version. Every login type needs
 * the address spreadsheet, loads shortcuts and loads the download list. An exception anywhere
 * stops the publish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using SellaVia.BugReport;
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Business.MyShortcut;
using SellaVia.Cszs.Business.RunCheckUpdate;
using SellaVia.Cszs.Business.SqliteDB;
using SellaVia.Cszs.Business.UserConfig;
using SellaVia.Cszs.Business.UserLogin;
using SellaVia.Cszs.Mode.Config;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.EventMatcher;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using SellaVia.NetSocket.Util.Helper;
using SellaVia.SkpSdkApi.Config;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    /// <summary>
    /// 用户登录后 加载用户程序数据
    /// </summary>
    [PluginInfoAttribute("用户加载数据服务", PluginType.SubServer, "1.0.0.0", "dev", true, 1, true)]
    public class UserDataLoadServer : ISubClientPlugin, ISubscriberReplyUserLogin, IPublisherUserLoadData
    {
        public PluginInfoAttribute PluginInfo { get; set; }

        public AbstractPluginHost PluginHost { get; set; }

        #region ISubscriberReplyUserLogin 成员

        public void HandleReplyUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            UserLoginMode userLogin = eventArgs.Data.Message;
            // The login is stored before loading, so SkpLogin holds this login even if
            // LoadUserConfig later throws.
            EventMatcherHelper.SkpLogin = userLogin;//保存当前开票机登录信息
            LoadUserConfig(userLogin);//加载用户配置文件 
        }

        #endregion

        #region IPublisherUserLoadData 成员

        public event EventHandler<EventBrokerArgs<UserLoginMode>> UserLoadDataEvent;

        #endregion

        public void LoadUserConfig(UserLoginMode userLogin)
        {
            if (userLogin.LoginType == LoginTypeEnum.User)
            {
                //保存服务器路由配置
                ConfigBusiness.SaveLasLoginAddress(userLogin.Swjgdm);
                //快捷方式配置文件

                //如果是可以登录的用户,才加载下来
                string spath = userLogin.GetMyShortcutSavePath();
                //增加开票员的文件下载
                ApplicationHelper.RegisterExtendFile("用户快捷方式配置文件", spath);

                //保存开票机配置文件到用户目录
                //存放开票程序数据的路径
                string persionDir = userLogin.GetPersionDir();
                // The folder is created first so that the device file written on the next line has
                // a place to go.
                if (!Directory.Exists(persionDir))
                {
                    Directory.CreateDirectory(persionDir);
                }
                // The file name is the device number plus ".skpxx", for example "123456.skpxx"
                // inside the personal folder.
                userLogin.RegSkpxx.SaveFile(userLogin.GetPersionDir() + @"\" + userLogin.RegSkpxx.skpbh + ".skpxx");

            }

            // The spreadsheet is required for every login type. If it is missing, the exception
            // leaves HandleReplyUserLogin and UserLoadDataEvent is never raised.
            if (!File.Exists(CszsParamConfig.KpCbdzFilePath))
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }

            DataTable dataTable = ExcleHelper.ExcelToDataTable(CszsParamConfig.KpCbdzFilePath, "升级版开票软件抄报地址", true);
            // An unreadable sheet is treated the same as a missing file.
            if (dataTable == null)
            {
                throw new Exception("加载文件异常" + CszsParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            List<KpNetSetMode> kpModeList = KpNetSetHelper.LoadKpCbdz(dataTable);
            KpNetSetMode findModel = null;
            if (userLogin.LoginType == LoginTypeEnum.User)
            {
                KpAppBussiness.CheckKpParamer(userLogin);
                // The site code is the first three characters of Swjgdm: "13701..." gives "137".
                // Swjgdm must be at least three characters long, or Substring throws. If no row
                // matches, findModel stays null, and it is always null for non-User logins.
                string siteCode = userLogin.Swjgdm.Substring(0, 3);
                findModel = kpModeList.Find(p => p.SiteCode == siteCode);
            }
            //添加快捷方式的本地信任信任站点
            MyShortcutBussiness.AddHttpsTrustedSites(@"https://inv-veri.chinatax.gov.cn/");
            //加载快捷方式  一键办税不能从外网下载到这个文件 ，内网要下载回来
            string szManfile = userLogin.GetMyShortcutSavePath();
            // findModel may be null here, both for non-User logins and when no site matched.
            userLogin.MyShortcutwarper = MyShortcutUpdateHelper.LoadMyShortcut(findModel, userLogin.LoginType, szManfile, userLogin.RegSkpxx.nsrsbh, userLogin.RegSkpxx.skpbh);


            if (userLogin.LoginType == LoginTypeEnum.User)
            {

                // This entry is found by a fixed GUID and used without a null check, so the user's
                // shortcut list must contain it.
                MyShortcutMode myApp = userLogin.MyShortcutwarper.MyShortcuts.Find(p => p.AppGuid == "51ed622f-42f8-41b4-9b6a-95deee5e16a6");
                // The file is rewritten only when a site row matched and its URL differs, so an
                // unchanged URL causes no save.
                if (findModel != null && myApp.AppRunConfig.ShortcutUrl != findModel.RzptUrl)
                {//获取认证平台的地址覆盖
                    //如果网址发生变化 就更新到快捷方式配置文件中
                    myApp.AppRunConfig.ShortcutUrl = findModel.RzptUrl;
                    MyShortcutUpdateHelper.SaveAllApp(userLogin.LoginType, userLogin.MyShortcutwarper, szManfile);
                }

                // Whichever URL the entry now holds, overridden or original, is added as a trusted
                // site.
                MyShortcutBussiness.AddHttpsTrustedSites(myApp.AppRunConfig.ShortcutUrl);
            }

            if (userLogin.LoginType == LoginTypeEnum.User)
            {//加载版本号
                // Only the current year's database is checked. If that file does not exist,
                // DbVsion keeps its previous value.
                string dbpath = UserLoginBusiness.GetSqliteFilePath(DateTime.Now.Year, userLogin.GetPersionDir(), userLogin.Skpbh);
                if (File.Exists(dbpath))
                {
                    string conn = SQLiteHelper.GetSqliteConnectStr(dbpath);
                    var dbVersion = DbUpdateHelper.GetDbVersion(conn, dbpath);

                    userLogin.DbVsion = dbVersion.ToString();
                }
            }
            else
            {
                // Non-User logins skip the settings load in the login check, so they get a fresh
                // default settings object here.
                userLogin.UserSetMode = new SellaVia.Cszs.Mode.UserConfig.UserSetMode();
            }

            //加载本地下载列表数据
            SystemDownManagerMode manager = SystemDownManagerMode.LoadFile(userLogin.GetUserDownFile(),UpdateParamConfig.DownTempExtesion);
            SystemDownHelper.FixSysDownItem(manager.DownFiles,UpdateParamConfig.DownTempExtesion,UpdateParamConfig.DownCfgExtesion);
            userLogin.SystemDownManager = manager;

            //发布加载用户数据
            if (UserLoadDataEvent != null)
            {
                // Subscribers receive the same object that was filled in above, including
                // shortcuts, the download manager and, for User logins, the database version.
                UserLoadDataEvent(this, new EventBrokerArgs<UserLoginMode>(new MessageData<UserLoginMode>(userLogin)));
            }
        }
    }
}
