/*
 * Serves as the process-wide plugin host for the invoice import launcher: one instance, built by
 * the static field, holds the login, controller and configuration state that other code reaches
 * through GetSingleton or IskpPluginHost. The constructor loads config and the reporting-address
 * sheet and throws if that sheet cannot be read. Load then sets the main form, the navigation
 * target and callback, version-dependent settings, any pending database update and the system.ini
 * export folders. NavigationToModule goes to the injected NavigationAction or to Navigation, which
 * raises leave, re-enter and navigate events. Broker handlers store the login reply and open
 * dialogs or navigate through MainForm.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.ImportInvoiceLauncher.Config;
using SellaVia.ImportInvoiceLauncher.LauncherForm;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.ImportInvoiceLauncher.SdkMode.PubSubEventEx;
using SellaVia.ImportInvoiceLauncher.UserConfig;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util;
using SellaVia.Common.Util.Helpers;
using SellaVia.GDISkin.Controls.NotificationControl;
using SellaVia.GDISkin.Helper;
using SellaVia.SkpSdkApi.Config;
using SellaVia.SkpSdkApi.Dzfp026Api.ApiHelper;
using SellaVia.SkpSdkApi.kp;
using SellaVia.SkpSdkApi.SkpApi;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.SkpSdkApi.WebAuthApi;
using SellaVia.Cszs.Mode.UserLogin;

using NLog;

namespace SellaVia.ImportInvoiceLauncher.Bll
{
    /// <summary>
    /// 宿主接口  扩展作用
    /// </summary>
    public class ImportInvoicePluginHost : AbstractPluginHost, IPublisherLeavePluginModule, ISubscriberNavigationPluginModule,
           SellaVia.Cszs.SdkCore.PubSubEvent.ISubscriberReplyUserLogin, IPublisherReComeInNavigationPluginModule, IPublisherNavigationPluginModule,
       IPublisherRequestSkpKp, IRegisterEvent,
       ISubscribeShowDeliverFp026Form, ISubscribeShowQueryFp026Form,
       ISubscriberAuthorSetSkpkl, ISubscribeShowFp026InportForm, ISubscriberStartImportKp
    {

        /// <summary>
        /// Built by the static field initializer, so an exception thrown by the constructor
        /// surfaces when the type is first touched, and every later access to the type fails again.
        /// </summary>
        private static ImportInvoicePluginHost _importInvoicePluginHost = new ImportInvoicePluginHost();

        #region 公共属性
        /// <summary>
        /// Set by HandleNavigationToModule from the tab name carried by each navigation event;
        /// volatile so that reads on other threads see the latest value.
        /// </summary>
        public volatile string CurrentTabName = null;
        public bool IsUpDateFp { get; set; }
        // 当前正在显示的窗口
        public Form _currentShowForm { get; set; }
        /// <summary>
        /// Returns the same instance as GetSingleton.
        /// </summary>
        public static ImportInvoicePluginHost IskpPluginHost
        {
            get
            {
                return _importInvoicePluginHost;
            }
        }

        //税控登录信息
        public UserLoginMode SkpLogin { get; set; }
        /// <summary>
        /// 中央服务服务器接口
        /// </summary>
        public ISkpWcfServer SysServer { get; set; }
        /// <summary>
        ///系统设置文件
        /// </summary>
        public ImportInvoiceConfigMode SystemConfig { get; set; }
        /// <summary>
        /// 控制器参数
        /// </summary>
        public T_RegSkpxx ConnectSkpxx { get; set; }
        public string CurrentInpurtSkpkl { get; set; }

        /// <summary>
        /// The initial path sits beside the parent of the startup folder, and Load replaces it with
        /// a path under the startup folder itself. For example, startup C:\App\Bin gives
        /// C:\App\SkpFycWork\SkpFycWork.dll here and C:\App\Bin\SkpFycWork\SkpFycWork.dll after
        /// Load.
        /// </summary>
        public string RegisterPath = Directory.GetParent(Application.StartupPath).FullName + "\\SkpFycWork\\SkpFycWork.dll";
        #endregion

        #region     输出结果
        public volatile int SkpConnectCount = 0;
        public volatile bool SkpIsRegister = false;
        public volatile string SkpRegisterTipMsg = "";
        public string ConnError = "";
        #endregion

        /// <summary>
        /// These are the navigation target and argument used by ShowFp026QueryForm; the defaults
        /// apply until Load replaces them with its fp026KjName and p026KjParam arguments.
        /// </summary>
        string _fp026KjName = "开票结果查询";// kjName;
        object _p026KjParam = "026";// param;

        public volatile bool IsRunKp = false;

        /// <summary>
        /// Loads both configuration files, then requires the reporting-address workbook. A missing
        /// file and a null table from the named sheet both throw with the same message, and only a
        /// successful read is passed to KpNetSetHelper.LoadKpCbdz.
        /// </summary>
        public ImportInvoicePluginHost()
        {
            SystemConfig = ImportInvoiceConfigMode.LoadFile();
            PublishAppConfig = PublishAppConfig.LoadFile(UpdateParamConfig.PublishAppFilePath, false);
            if (!File.Exists(IskpParamConfig.KpCbdzFilePath))
            {
                throw new Exception("加载文件异常" + IskpParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            var dataTable = ExcleHelper.ExcelToDataTable(IskpParamConfig.KpCbdzFilePath, @"升级版开票软件抄报地址", true);
            if (dataTable == null)
            {
                throw new Exception("加载文件异常" + IskpParamConfig.KpCbdzFilePath + "\r\n升级版开票软件抄报地址");
            }
            KpNetSetHelper.LoadKpCbdz(dataTable);
        }

        public static ImportInvoicePluginHost GetSingleton()
        {
            return _importInvoicePluginHost;
        }
        /// <summary>
        ///  
        /// </summary>
        /// <param name="kpDir">开票目录</param>
        /// <param name="form"></param>
        /// <param name="fp026KjName">开票结果查询 导航名称</param>
        /// <param name="p026KjParam">开票结果查询  导航参数"026"</param>
        /// <param name="navigationAction">导航数据到主窗体中</param>
        public void Load(string kpDir, Form form, string fp026KjName, object p026KjParam, Action<string, object> navigationAction)
        {
            // Load mixes this and GetSingleton(), so it is meant to run on the singleton. The
            // stored target is what ShowFp026QueryForm later navigates to, and a non-null callback
            // makes NavigationToModule bypass Navigation.
            _fp026KjName = fp026KjName;
            _p026KjParam = p026KjParam;
            NavigationAction = navigationAction;

            // KpDirPath must be set before GetSystemIniDzfpDir runs below, because that method
            // reads it to locate system.ini.
            GetSingleton().SystemConfig.KpDirPath = kpDir;
            GetSingleton().Logger = LogManager.GetCurrentClassLogger();
            this.MainForm = form;

            PublishAppConfig upc = PublishAppConfig.LoadFile(UpdateParamConfig.PublishAppFilePath, false);
            SellaVia.BugReport.ApplicationHelper.VersionName = upc.VersionName;//设置当前版本号
            GetSingleton().RegisterPath = Application.StartupPath + "\\SkpFycWork\\SkpFycWork.dll";

            // The version name chooses the mode: "正式版", "公测版" or any name containing "试用版" (e.g.
            // "试用版A") turns on backup deletion and calls ConfigSetUrl(true), and every other name
            // gets false. VersionName must be non-null, since IndexOf is called on it.
            if ((SellaVia.BugReport.ApplicationHelper.VersionName == "正式版" || SellaVia.BugReport.ApplicationHelper.VersionName.IndexOf("试用版") >= 0) || SellaVia.BugReport.ApplicationHelper.VersionName == "公测版")
            {
                IskpParamConfig.IsDeleteBuckUpFile = true;
                AuthApiHelper.ConfigSetUrl(true);
            }
            else
            {
                IskpParamConfig.IsDeleteBuckUpFile = false;
                AuthApiHelper.ConfigSetUrl(false);
            }

            // A non-empty result from CheckIsHaveUpdate starts StartUpdateDb; an empty or null
            // result skips the update.
            var webApi = DbUpdateHelper.GetSingleton().CheckIsHaveUpdate();
            if (!string.IsNullOrEmpty(webApi))
            {
                GetSingleton().Logger.Info("有DB更新：" + this.GetType().FullName);
                DbUpdateHelper.GetSingleton().StartUpdateDb();
            }

            FpKjConst.QueryFplxdms = Fplxdm.GeDzfpKpTypes();
            FpKjConst.InportExcCheckDj_SpSl_Len = 12;
            FileLogerBusiness.DeleteOutTimeLoger();//清除过时日志文件

            FpBusinessBase.LoadSbbmDic();

            //升级版开票软件获取配置
            DzfpKpSetingMode dzfpKpSetingMode = null;
            for (int i = 0; i < 2; i++)
            {

                if (!string.IsNullOrEmpty(kpDir) && Directory.Exists(kpDir) && File.Exists(kpDir + @"\system.ini"))
                {
                    break;
                }
            }

            // Writes the export folders into system.ini only when KpDirPath names an existing
            // folder that holds that file; otherwise it returns null and nothing is written.
            dzfpKpSetingMode = GetSystemIniDzfpDir();
            BaseSkpHelper.SetMyOperateDiskFunc(SkpFycWorkHelper.MyOperateDisk);

        }

        public void ShowConfigForm(string title)
        {

            // The dialog is modal and is disposed afterwards, whatever result it returns.
            UserConfigForm userConfigForm = new UserConfigForm(title, true);
            if (userConfigForm.ShowDialog() == DialogResult.OK)
            {
            }
            userConfigForm.Dispose();
        }

        #region  界面切换
        //启动框口
        public void RegiseterStartForm(Form startForm, Control puginPanle)
        {
            // This is an alternative to Load for setting MainForm. It also stores the panel that
            // ActivePluginPanle later hands to PluginLoader, so it must run before that method.
            this.MainForm = startForm;
            this.PuginPanle = puginPanle;

            this.RegisterPluginEventBroker(startForm);
        }

        /// <summary>
        /// 导航到指定模块
        /// </summary>
        public event EventHandler<EventBrokerArgs<TabNavigationMode>> NavigationToModuleEvent;

        /// <summary>
        ///  切换到新按钮事件
        /// </summary>
        public Action<string, object> NavigationAction { get; set; }

        /// <summary>
        /// Re-selecting the current module only raises ReComeInNavigationToModuleEvent and returns,
        /// with no leave event. Otherwise the previous module is left, LastTabModuleName is
        /// updated, and NavigationToModuleEvent fires. For example, A→B raises leave(A) then
        /// navigate(B), while B→B raises only re-enter(B).
        /// </summary>
        public void Navigation(string name, object obj = null)
        {
            if (LastTabModuleName == name)
            {
                if (this.ReComeInNavigationToModuleEvent != null)
                {
                    this.ReComeInNavigationToModuleEvent(this, new EventBrokerArgs<TabNavigationMode>(new MessageData<TabNavigationMode>(new TabNavigationMode(name, obj))));
                }
                return;
            }

            LeaveModule(LastTabModuleName);
            // Updating first means a handler that reads LastTabModuleName during
            // NavigationToModuleEvent already sees the new name.
            LastTabModuleName = name;//要放在model事件的前面

            if (this.NavigationToModuleEvent != null)
            {
                this.NavigationToModuleEvent(this, new EventBrokerArgs<TabNavigationMode>(new MessageData<TabNavigationMode>(new TabNavigationMode(name, obj))));
            }
        }

        public string LastTabModuleName { get; set; }

        /// <summary>
        /// When Load has supplied NavigationAction, the request is delegated to it and Navigation
        /// is not called here; without it the host raises its own navigation events.
        /// </summary>
        public override void NavigationToModule(string name, object obj = null)
        {


            if (NavigationAction != null)
            {
                NavigationAction(name, obj);
            }
            else
            {
                Navigation(name, obj);
            }
        }

        /// <summary>
        /// Records the tab name carried by the navigation message into CurrentTabName.
        /// </summary>
        public void HandleNavigationToModule(object sender, EventBrokerArgs<TabNavigationMode> eventArgs)
        {

            //处理切换窗体
            this.CurrentTabName = eventArgs.Data.Message.TabName;
        }

        /// <summary>
        /// A null or empty name is ignored, which covers the first Navigation call while
        /// LastTabModuleName is still unset.
        /// </summary>
        public override void LeaveModule(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return;
            }



            if (this.LeavePluginModuleModuleEvent != null)
            {
                this.LeavePluginModuleModuleEvent(this, new EventBrokerArgs<string>(new MessageData<string>(name)));
            }
        }
        public event EventHandler<EventBrokerArgs<string>> LeavePluginModuleModuleEvent;

        /// <summary>
        /// main界面发起请求
        /// </summary>
        public event EventHandler<EventBrokerArgs<SellaVia.CommonPluginCore.Core.TabNavigationMode>> ReComeInNavigationToModuleEvent;

        //发布消息
        public override void PubSysMessage(string msg)
        {



        }

        public override void ShowLocusEffect(Form activatorForm, Point locusScreenPoint, string locusEffectName)
        {
        }

        /// <summary>
        /// Any exception while showing the window is swallowed and null is returned, so callers
        /// must check the result before using it.
        /// </summary>
        public override FloatingOSDWindow ShowOsdWindows(Point point, string tipMsg, Color color, byte alpha, int fontSize, int showTimeMSec, FloatingWindow.AnimateMode animateType)
        {
            FloatingOSDWindow floatingOsdWindow = new FloatingOSDWindow();
            try
            {

                floatingOsdWindow.Show(point, alpha, color, new Font("宋体", fontSize, FontStyle.Bold | FontStyle.Italic), showTimeMSec, animateType, 370, tipMsg);
                return floatingOsdWindow;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Uses the panel stored by RegiseterStartForm.
        /// </summary>
        public override void ActivePluginPanle(TablePlugin plugin)
        {


            PluginLoader.ActivePluginPanle(this.PuginPanle, plugin);
        }

        #endregion
        #region  请求开票
        /// <summary>
        /// 发起开票请求
        /// </summary>
        public event EventHandler<EventBrokerArgs<SkpKpWarper>> RequestSkpKpEvent;
        /// <summary>
        /// 发起请求
        /// </summary>
        /// <param name="skpKpWarper"></param>
        public void RequestKp(SkpKpWarper skpKpWarper)
        {
            // With no subscribers attached, the request is dropped without error.
            if (RequestSkpKpEvent != null)
            {
                RequestSkpKpEvent(this, new EventBrokerArgs<SkpKpWarper>(new MessageData<SkpKpWarper>(skpKpWarper)));
            }
        }

        #endregion


        #region 参数提取

        //获取系统配置说，这里发现文件时为了方便pc机器
        public DzfpKpSetingMode GetSystemIniDzfpDir()
        {
            // The path is built before the checks but is used only once KpDirPath is non-empty,
            // the folder exists and system.ini is in it. Any failed check returns null without
            // touching the file.
            string systemIni = SystemConfig.KpDirPath + "\\" + "system.ini";
            if (string.IsNullOrEmpty(SystemConfig.KpDirPath) || !Directory.Exists(SystemConfig.KpDirPath) || !File.Exists(systemIni))
            {
                return null;
            }

            // Points three export folders under IskpParamConfig.InportDir at system.ini, then
            // parses the same file for the returned settings. For example, InportDir D:\Imp yields
            // D:\Imp\filedir_imp, D:\Imp\Kpfiledir_bak and D:\Imp\Kpfiledir_rul.
            string newDir = IskpParamConfig.InportDir;
            string systemIniPath = SystemConfig.KpDirPath +
                                   "\\" + "system.ini";
            //电子发票标准输出路径
            SellaVia.SkpSdkApi.kp.KpSystemBusiness.SaveAppSetingDzfpExportPath(systemIniPath, newDir + @"\filedir_imp",
                newDir + @"\Kpfiledir_bak",
                newDir + @"\Kpfiledir_rul"
                );

            return SellaVia.SkpSdkApi.kp.KpSystemBusiness.GetSystemIniDzfpDir(systemIni);
        }
        #endregion

        #region DesktopDirectory

        /// <summary>
        /// Collects .lnk files from the current user's desktop and the all-users desktop. It then
        /// deletes each one named kp.exe or kp.exe - 快捷方式, or whose name contains 增值税发票税控开票软件.
        /// Every delete sits in its own try, so one failure does not stop the rest.
        /// </summary>
        public static void UpdateKpLnk()
        {
            List<string> lnks = new List<string>();

            List<string> myDesktopFiles =
                Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), @"*.lnk").ToList();
            if (myDesktopFiles.Count > 0)
            {
                lnks.AddRange(myDesktopFiles);
            }


            myDesktopFiles =
                Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory), @"*.lnk").ToList();
            if (myDesktopFiles.Count > 0)
            {
                lnks.AddRange(myDesktopFiles);
            }

            try
            {
                // This exact shortcut is removed from the user's desktop first; its name also
                // contains 增值税发票税控开票软件, so the loop's substring rule would match it as well.
                string str =
               Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\增值税发票税控开票软件(税控盘版).lnk";
                if (File.Exists(str))
                {
                    File.Delete(str);
                }

            }
            catch (Exception)
            {

            }

            Common.Util.CreateHelper.FolderOpHelper folderOpHelper = new Common.Util.CreateHelper.FolderOpHelper();
            foreach (var lnkStr in lnks)
            {
                string fileName = Path.GetFileNameWithoutExtension(lnkStr);

                if (fileName == "kp.exe - 快捷方式" || fileName == "kp.exe")
                {
                    try
                    {
                        folderOpHelper.DeleteFile(lnkStr);
                    }
                    catch (Exception)
                    {

                    }
                    continue;
                }

                if (fileName.IndexOf("增值税发票税控开票软件") >= 0)
                {
                    try
                    {
                        folderOpHelper.DeleteFile(lnkStr);
                    }
                    catch (Exception)
                    {

                    }
                    continue;
                }

            }
        }

        #endregion


        #region  税控盘密码及注册信息确认

        public void HandleAuthorSetSkpkl(object sender, EventBrokerArgs<T_RegSkpxx> eventArgs)
        {
            var skpxx = eventArgs.Data.Message;

            // The using block disposes the registration form once its modal dialog closes. The
            // action is passed to InvokeHelper.InvokeAction together with MainForm rather than run
            // directly.
            Action action = delegate
            {
                using (var form = new LauncherForm.SkpReg.SkpRegForm(skpxx, false, "电票小助手税控盘密码及注册信息确认"))
                {
                    form.ShowDialog();
                }
                return;
            };

            InvokeHelper.InvokeAction(this.MainForm, action);
        }
        #endregion

        #region 推送信息


        /// <summary>
        /// Subscribed with OnPublisher, so ShowFp026Delivery runs synchronously on whatever thread
        /// raised ShowDeliverFp026Form.
        /// </summary>
        public void HandleShowDeliverFp026Form(object sender, EventBrokerArgs<FpGpxx> eventArgs)
        {

            ShowFp026Delivery(eventArgs.Data.Message);

        }

        public void ShowFp026QueryForm()
        {
            // Does nothing until both ConnectSkpxx and SkpLogin are set; SkpLogin is filled by
            // HandleReplyUserLogin.
            if (GetSingleton().ConnectSkpxx == null || GetSingleton().SkpLogin == null)
            {
                return;
            }

            Action action = delegate()
            {

                // Going through Minimized to Normal leaves the form Normal whatever its prior
                // state. The form is then shown and the query module opens with the target stored
                // by Load.
                this.MainForm.WindowState = FormWindowState.Minimized;
                this.MainForm.WindowState = FormWindowState.Normal;
                InvokeHelper.ShowMainform(this.MainForm);
                GetSingleton().NavigationToModule(_fp026KjName, _p026KjParam);

            };

            InvokeHelper.InvokeAction(this.MainForm, action);
        }

        public void ShowFp026Delivery(FpGpxx fpGpxx)
        {
            // Unlike the query and import handlers, an unready host is reported to the user in a
            // message box instead of returning quietly.
            if (GetSingleton().ConnectSkpxx == null || GetSingleton().SkpLogin == null)
            {
                    NotifacionHelper.SellaViaMessageBox(this.MainForm, "显示推送界面失败,系统未就绪！");
                return;
            }
                // The login is captured once, so the dialog keeps this object even if a later
                // login reply replaces SkpLogin while the dialog is open.
                var loginMode = GetSingleton().SkpLogin;

                Action action = delegate
                {
                    using (Fp026DeliveryInfoForm deliveryInfoForm = new Fp026DeliveryInfoForm(fpGpxx, loginMode))
                    {
                        deliveryInfoForm.EnableCheckSure();
                        // _currentShowForm points at the dialog while ShowDialog blocks and is
                        // reset to null after the dialog is disposed.
                        GetSingleton()._currentShowForm = deliveryInfoForm;
                        deliveryInfoForm.ShowDialog();
                    }
                    GetSingleton()._currentShowForm = null;
                };

                // The action runs directly on the current thread rather than through InvokeHelper.
                // Any exception from building or showing the dialog is reported with its full text
                // in a message box.
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                        NotifacionHelper.SellaViaMessageBox(this.MainForm, "显示推送界面异常：" + ex);
                }


        }

        public void HandleShowQueryFp026Form(object sender, EventBrokerArgs<string> eventArgs)
        {
            ShowFp026QueryForm();
        }


        public void HandleShowFp026InportForm(object sender, EventBrokerArgs<string> eventArgs)
        {
            if (GetSingleton().ConnectSkpxx == null || GetSingleton().SkpLogin == null)
            {
                return;
            }

            Action action = delegate()
            {
                this.MainForm.WindowState = FormWindowState.Minimized;
                this.MainForm.WindowState = FormWindowState.Normal;
                InvokeHelper.ShowMainform(this.MainForm);
                // The event's string payload is passed unchanged as the navigation argument of the
                // 导入开票 module.
                GetSingleton().NavigationToModule("导入开票", eventArgs.Data.Message);
            };

            InvokeHelper.InvokeAction(this.MainForm, action);
        }


        #endregion


        public void HandlerStartImportKp(object sender, EventBrokerArgs<int> eventArgs)
        {
            // Whatever int the event carries, the handler does the same thing: it hands
            // InvokeHelper.StartHide for MainForm to InvokeAction.
            Action actionFinish = delegate
            {
                InvokeHelper.StartHide(this.MainForm);
            };

            InvokeHelper.InvokeAction(this.MainForm, actionFinish);
        }



        public void HandleReplyUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // The login is kept in two places, EventMatcherHelper.SkpLogin and the singleton.
            // ShowFp026QueryForm, ShowFp026Delivery and HandleShowFp026InportForm all require the
            // singleton copy to be non-null.
            var userLoginMode = eventArgs.Data.Message;
            SellaVia.Cszs.SdkCore.EventMatcher.EventMatcherHelper.SkpLogin = userLoginMode;

            GetSingleton().SkpLogin = userLoginMode;
            // Only Rygj logins whose fplxdm contains Fplxdm.Dzfp26 go on to
            // Fp026WebAccessHelper.RegexCheckHelper with nsrsbh; other login types end here.
            if (userLoginMode.LoginType == LoginTypeEnum.Rygj)
            {
                //人员工具
                if (userLoginMode.RegSkpxx.fplxdm.IndexOf(Fplxdm.Dzfp26) >= 0)
                {
                    string skpkl = "";
                    Fp026WebAccessHelper.RegexCheckHelper(userLoginMode.RegSkpxx.nsrsbh, ref skpkl);
                }
            }
        }
    }
}
