/*
 * Hosts the main launcher window and connects it to the plugin system. The constructor picks the
 * HTTP hosts from the published version name, sets up the base form, applies the window size and
 * sets the tray text. Load registers the form with the StartFormPluginHost singleton, starts the
 * pop-up queue worker, loads the import host and the plugin files, and then binds table, client
 * and server plugins to that host before announcing that loading is finished; Shown later starts
 * the server plugins. The subscriber handlers run their UI work on the form thread through
 * InvokeAction, and closing the form publishes the exit notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using SellaVia.CommonApp.LauncherApp;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.CommonPluginCore.Core;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util;
using SellaVia.CommonApp;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.CommonPluginCore.Event;
using SellaVia.NetSocket.Util.DownMode;
using System.Drawing.Configuration;
using SellaVia.GDISkin.Helper;
using NLog;
using SellaVia.Cszs.Launcher.CommControl;
using SellaVia.Cszs.Business.LauncherForm;
using SellaVia.Cszs.Mode.Config;
using SellaVia.BugReport;
using SellaVia.Cszs.Resource;
using SellaVia.Cszs.Business.Config;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Launcher.SystemDown;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.Cszs.Launcher.MyShortcut;
using SellaVia.Cszs.Launcher.UserConfig;
using SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg;
using SellaVia.ImportInvoiceLauncher.UserConfig;


namespace SellaVia.Cszs.Launcher.LauncherForm
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class CszsLauncherForm : SellaVia.CommonApp.LauncherApp.LauncherForm, IPublisherApplicationExitNotice,IRegisterEvent,
        ISubscriberShowPopNotifacion, ISubscriberSetSkpKey, ISubscriberShowFormNotifaction,
        ISubscriberUserLoadData, ISubscriberRequestDownFile, ISubscriberRequestUserLogin, ISubscriberSetSkpkl
    {
        /// <summary>
        /// Stays null until MainForm_Load assigns it, so InitPlugin, InitPluginServer and
        /// MainForm_Shown, which all log through it, must run after Load.
        /// </summary>
        private Logger logger = null;
        /// <summary>
        /// 初始化主窗体
        /// </summary>
        /// <param name="runCmd">启动命令</param>
        /// <param name="sysFileVersion">系统版本号</param>
        public CszsLauncherForm(string runCmd, PublishFileVs sysFileVersion)
            : base(runCmd, sysFileVersion)
        {
            // Must run first because the context-menu action and the panel lines below use
            // designer-created controls.
            InitializeComponent();
            _sysFileVersion = sysFileVersion;

            // The same application version goes to the host singleton and to the run parameters
            // under the key "AppVesion".
            StartFormPluginHost.GetSingleton().AppVsion = _sysFileVersion.AppVesion;
            ApplicationHelper.RegisterRunParm("AppVesion", sysFileVersion.AppVesion);
            ApplicationHelper.VersionName = StartFormPluginHost.GetSingleton().PublishAppConfig.VersionName;
            if (ApplicationHelper.VersionName == "正式版" || ApplicationHelper.VersionName == "试用版")
            {
                CszsParamConfig.HttpApiHost = "api.vendor.example:8280";
                CszsParamConfig.HttpFileMsgHost = "http://api.vendor.example:8380";
            }
            else if (ApplicationHelper.VersionName == "公测版")
            {
                CszsParamConfig.HttpApiHost = "beta.vendor.example:19899";
                CszsParamConfig.HttpFileMsgHost = "http://beta.vendor.example:24859";
            }
            else
            {
                CszsParamConfig.HttpApiHost = "192.168.0.247:8280";
                CszsParamConfig.HttpFileMsgHost = "http://192.168.0.250:8280";
            }

            // The menu opens 20 pixels below the cursor: a click at (500, 300) opens it at (500,
            // 320).
            ShowContextMenuAction = new Action(() =>
            {
                this.contextMenu.Show(Control.MousePosition.X, Control.MousePosition.Y + 20);
            });

            //初始化代码
            Initialize(true);

            // Chooses full-screen or normal size from SystemConfig.IsFullScreenShow;
            // configMenu_Click calls it again after settings are saved.
            ShowWindowsSize();

            // The system name and assembly version are joined with no separator.
            notifyIcon.Text = UpdateParamConfig.SystemNameChs + Assembly.GetExecutingAssembly().GetName().Version;
            // Closing the window publishes the exit notice through CloseApp.
            this.FormClosed += StartForm_FormClosed;
            this.toolPanle.BackColor = Color.Transparent;
            this.leftToolPanle.BackColor = Color.Transparent;
            this.rightToolPanle.BackColor = Color.Transparent;
        }

        void StartForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseApp();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

            // The side panels stay hidden while plugins load and are shown again in
            // MainForm_Shown.
            leftToolPanle.Visible = false;
            rightToolPanle.Visible = false;

            // Registration has to come before any plugin work, because InitPlugin hands this host
            // to each plugin and navigation goes through it.
            StartFormPluginHost.GetSingleton().RegiseterStartForm(this, PuginPanle);
            logger = LogManager.GetCurrentClassLogger();
            // HandleShowPopNotifacion only queues; this worker shows the queued pop-ups.
            CszsNotifacionHelper.SetUpMessQueueTask();
            // Reads KpAddParamMode from its file and passes the result to SetZyfpPrint before any
            // plugin is loaded.
            SellaVia.Cszs.Business.UserConfig.UserConfigBusiness.SetZyfpPrint(SellaVia.Cszs.Mode.UserConfig.KpAddParamMode.LoadFile());

            //加载发票小助手
            ImportInvoicePluginHost.GetSingleton().Load(CszsParamConfig.KpAppDir, this, "发票管理", 6, StartFormPluginHost.GetSingleton().Navigation);
            // The import host joins the event broker before the launcher's own plugins, so it
            // receives events they publish.
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(ImportInvoicePluginHost.GetSingleton());

            // Logs the version, the version name and the PC guid once at each start.
            logger.Info("启动," + StartFormPluginHost.GetSingleton().AppVsion + " " + StartFormPluginHost.GetSingleton().PublishAppConfig.VersionName+",pcGuid:"+ConfigBusiness.GetPcGuidParam());


            //服务端加载自定义插件
            PluginLoader.LoadAllPluginFile(new Type[] {
                   typeof(IPubServerPlugin),
                   typeof(ITableButtonPlugin),
                   typeof(ISubClientPlugin)
            }, new string[] { "PluginServer", "CszsLauncher" }, new PluginType[] { PluginType.Both, PluginType.Normal, PluginType.Client }, true);

            //加载小助手插件
            PluginLoader.LoadAllPluginFile(new Type[] {
                   typeof(IPubServerPlugin),
                   typeof(ITableButtonPlugin),
                   typeof(ISubClientPlugin)
            }, new string[] { "SellaViaImportInvoiceLauncher" }, new PluginType[] { PluginType.Both, PluginType.Normal, PluginType.Client }, false);


            // Table plugins are bound first, then client and server plugins, and only then is
            // load-finish published, so every registered subscriber can receive it. Server plugins
            // get their host here but are started only in MainForm_Shown.
            InitPlugin();
            InitPluginServer();
            StartFormPluginHost.GetSingleton().PubSystemLoadFinish(true);
        }

        /// <summary>
        /// 显示窗体后完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Server plugins start only after the window is visible, in PluginLoader order, and
            // each start is logged by plugin name.
            leftToolPanle.Visible = true;
            rightToolPanle.Visible = true;

            string msg = "";
            foreach (var plugin in PluginLoader.ServerPlugins)
            {
                msg = msg + "," + plugin.GetType().FullName;

                logger.Info("启动:" + plugin.PluginInfo.Name);
                plugin.Start();
            }
            logger.Info("启动完成...");
        }


        /// <summary>
        /// 初始化各插件
        /// </summary>
        public void InitPlugin()
        {
            // For each table plugin: set its host, place its control at once if LoadWhenStart is
            // set, add a toolbar button if IsAddToTable is set, then register it with the broker.
            string msg = "";
            foreach (var plugin in PluginLoader.TablePlugins)
            {
                plugin.PluginHost = StartFormPluginHost.GetSingleton();
                if (plugin.PluginInfo.LoadWhenStart)
                {
                    //直接启动
                    AppHelper.AddContentPanle(PuginPanle, plugin.LoadDisplayControl());
                }
               
                // Times only the button creation and the broker registration, not
                // LoadDisplayControl. The elapsed time is logged in both units: 0.0125 s is
                // written as ",0.0125,12.5".
                Stopwatch sw = new Stopwatch();
                sw.Start();
                if (plugin.IsAddToTable)
                {
                    plugin.ModulePicture = CszsResourceHelper.GetTabBitmap(plugin.PluginInfo.Name);
                    // The button passes the plugin as its argument to NavigationToModule(object),
                    // and IsEnable is passed along with it.
                    var btn = AddToolBtn(plugin.ModulePicture, plugin.PluginInfo.Name, plugin.PluginInfo.Name, plugin.FuncTag, plugin, NavigationToModule, plugin.PluginInfo.IsEnable);
                    plugin.TabButton = btn;
                }

                
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(plugin);

                sw.Stop();
                TimeSpan ts2 = sw.Elapsed;
                msg += "\r\n" + plugin.GetType().Name + "->" + plugin.PluginInfo.Name + plugin.PluginInfo.Index + "," + ts2.TotalSeconds + "," + ts2.TotalMilliseconds;
            }

            logger.Debug("注册插件：\r\n" + msg);
            // Opens the first table plugin by default; if that plugin is disabled,
            // NavigationToModule returns false and nothing is activated.
            if (PluginLoader.TablePlugins.Count > 0)
            {
                NavigationToModule(PluginLoader.TablePlugins[0]);
            }


            //我的快捷方式
            StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(MyShortcutCreateHelper.GetSingleton());
        }

        /// <summary>
        /// Adapter for the button callback; an argument that is not a TablePlugin throws
        /// InvalidCastException in the cast.
        /// </summary>
        private void NavigationToModule(object arg)
        {
            NavigationToModule((TablePlugin)arg);
        }

        /// <summary>
        /// Returns a boxed false for a disabled plugin and a new object otherwise. When enabled, it
        /// shows the plugin in PuginPanle before telling the host the module name.
        /// </summary>
        public object NavigationToModule(TablePlugin plugin)
        {
            if (!plugin.PluginInfo.IsEnable)
            {
                return false;
            }
            PluginLoader.ActivePluginPanle(PuginPanle, plugin);
            StartFormPluginHost.GetSingleton().NavigationToModule(plugin.PluginInfo.Name, null);
            return new object();
        }

        /// <summary>
        /// 注册客户端与服务端插件
        /// </summary>
        public void InitPluginServer()
        {
            //插件加载之后绑定插件
            string msg = "";
            // Client plugins get the shared host and broker registration; unlike table plugins,
            // they get no panel or button.
            foreach (var plugin in PluginLoader.SubClientPlugins)
            {
                msg += "\r\n" + plugin.GetType().Name + "->" + plugin.PluginInfo.Name;

                plugin.PluginHost = StartFormPluginHost.GetSingleton();
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(plugin);
            }
            logger.Info("注册SubClientPlugin：\r\n" + msg);

            msg = "";
            // Server plugins are registered here, but Start is called only in MainForm_Shown.
            foreach (var plugin in PluginLoader.ServerPlugins)
            {
                msg += "\r\n" + plugin.GetType().Name + "->" + plugin.PluginInfo.Name;
                plugin.PluginHost = StartFormPluginHost.GetSingleton();
                //加入插件模块
                StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(plugin);
            }
            logger.Info("注册PubServerPlugin：\r\n" + msg);

        }


        /// <summary>
        /// 发送系统退出通知事件
        /// </summary>
        public event EventHandler<EventBrokerArgs<string>> ApplicationExitNoticeEvent;

        /// <summary>
        /// 发送系统退出通知
        /// </summary>
        public void CloseApp()
        {
            // With no subscribers the notice is silently skipped; each subscriber receives the
            // text "退出系统".
            if (ApplicationExitNoticeEvent != null)
            {
                ApplicationExitNoticeEvent(this, new EventBrokerArgs<string>(new MessageData<string>("退出系统")));
            }
        }

        private void MainForm_Move(object sender, EventArgs e)
        {
            // Runs on each window move so the NLog helper can follow the form.
            NlogHelper.ShowFollwNLog(this);
        }


        /// <summary>
        /// 显示界面大小
        /// </summary>
        public void ShowWindowsSize()
        {
           
            // IsFullScreenShow maximizes the form; otherwise ShowNormal is used.
            if (StartFormPluginHost.GetSingleton().SystemConfig.IsFullScreenShow)
            {
                SetFormMaxSize();
            }
            else
            {
                ShowNormal();
            }
        }

        private void CheckUpdatMenu_Click(object sender, EventArgs e)
        {
            CheckUpdate();
        }

        private void configMenu_Click(object sender, EventArgs e)
        {
            // The dialog gets true only when a login exists and its LoginType is Online.
            var skpLogin = StartFormPluginHost.GetSingleton().SkpLogin;
            bool allUpdate = skpLogin != null && skpLogin.LoginType == LoginTypeEnum.Online;
            using (SellaVia.Cszs.Launcher.UserConfig.UserConfigForm dlg = new SellaVia.Cszs.Launcher.UserConfig.UserConfigForm(allUpdate))
            {
                // The size is applied again only when the dialog returns OK, since the full-screen
                // setting may have changed.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ShowWindowsSize();
                }
            }
        }




        /// <summary>
        /// 订阅气泡提示消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleShowPopNotifacion(object sender, EventBrokerArgs<UseNotifactionMode> eventArgs)
        {
            // Only the Message part is queued, and no UI is touched here, so any thread may call
            // this.
            CszsNotifacionHelper.PopMsgQueue.Enqueue(eventArgs.Data.Message);
        }


        /// <summary>
        /// 订阅显示渠道选取密码控件窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleSetSkpKey(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // The modal dialog is built and shown on the form thread through InvokeAction.
            Action action = new Action(() =>
            {
                using (AccessSkpStatementForm dlg = new AccessSkpStatementForm(eventArgs.Data.Message))
                {
                    dlg.ShowDialog();
                }
            });
            this.InvokeAction(action);
        }

        /// <summary>
        /// 订阅消息通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleShowFormNotifaction(object sender, EventBrokerArgs<List<UseNotifactionMode>> eventArgs)
        {
            
            // Shows one modal notice per item, with its position and the total: three items show 1
            // of 3, 2 of 3 and 3 of 3. Items that have a Url go through InvokeAction; the others
            // are shown directly on the calling thread.
            for (int i = 0; i < eventArgs.Data.Message.Count; i++)
            {
                if (eventArgs.Data.Message[i].Notifaction.IsUrl && !string.IsNullOrEmpty(eventArgs.Data.Message[i].Notifaction.Url))
                {
                    Action action = new Action(() =>
                        {
                            SystemNoticeForm dlg = new SystemNoticeForm(eventArgs.Data.Message[i].Notifaction, i + 1, eventArgs.Data.Message.Count, eventArgs.Data.Message[i].UserLogin);
                            dlg.ShowDialog();
                        });
                    this.InvokeAction(action);
                }
                else
                {
                    SystemNoticeForm dlg = new SystemNoticeForm(eventArgs.Data.Message[i].Notifaction, i + 1, eventArgs.Data.Message.Count, eventArgs.Data.Message[i].UserLogin);
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 标识文件需要进行文件下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleRequestDownFile(object sender, EventBrokerArgs<SingleFileDownMode> eventArgs)
        {
            Action action = new Action(() =>
            {
                // Nothing is animated once the form is closing or for temporary downloads.
                if ((this.IsDisposed || this.Disposing) || eventArgs.Data.Message.IsTempDown)
                {
                    return;
                }
               // The effect is anchored at the control named "sys_setBtn". Half its width is taken
               // from X and 40 is added to Y, then the point is converted to screen coordinates: a
               // box at (900, 10) that is 40 wide gives (880, 50) within its parent.
               var downFileBox= FildBox("sys_setBtn");
                Point pp = new Point(downFileBox.Location.X-downFileBox.Width/2, downFileBox.Location.Y+40);
                var sp = downFileBox.Parent.PointToScreen(pp);

                StartFormPluginHost.GetSingleton().ShowLocusEffect(this, sp,"downFileDowoToUpLocusEffect");
            });
            this.InvokeAction(action);
        }


      


        /// <summary>
        /// 打开文件下载中心
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downCenterMenu_Click(object sender, EventArgs e)
        {
            // The menu does nothing unless there is a login with RegSkpxx set and an Online login
            // type.
            if (StartFormPluginHost.GetSingleton().SkpLogin == null || StartFormPluginHost.GetSingleton().SkpLogin.RegSkpxx == null ||
                StartFormPluginHost.GetSingleton().SkpLogin.LoginType != LoginTypeEnum.Online)
            {
                return;
            }
            using (SystemDownForm dlg = new SystemDownForm())
            {
                dlg.ShowDialog();
            }
        }

        private void QueryReportMenuBtn_Click(object sender, EventArgs e)
        {
            // Opens the bug-report flow with an empty exception, since the user starts this report
            // by hand.
            ApplicationHelper.StartBugReport(new Exception(""), true, true);
        }


        /// <summary>
        /// 订阅重新登录事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleRequestUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            Action action = new Action(() =>
           {
               // Blocks all input while a re-login is pending; HandleUserLoadData enables the form
               // again.
               this.Enabled = false;
           });

            this.InvokeAction(action);
        }

        /// <summary>
        /// 注册服务器验证用户登录后加载数据成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleUserLoadData(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            Action action = new Action(() =>
            {
                // After data loads, input is enabled again, the first table plugin is reopened,
                // and the download center is enabled only for Online logins.
                this.Enabled = true;
                if (PluginLoader.TablePlugins.Count > 0)
                {
                    NavigationToModule(PluginLoader.TablePlugins[0]);
                }
                downCenterMenu.Enabled = eventArgs.Data.Message.LoginType == LoginTypeEnum.Online;
            });

            this.InvokeAction(action);
        }

        /// <summary>
        /// 订阅设置渠道号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleSetSkpkl(object sender, EventBrokerArgs<bool> eventArgs)
        {

            Action action = new Action(() =>
            {
                // DefSkpkl is passed as the default, and dlg.Skpkl is stored in CurrentInpurtSkpkl
                // whatever the dialog result is.
                using (AccessSkpForm dlg = new AccessSkpForm(StartFormPluginHost.GetSingleton().SystemConfig.DefSkpkl))
                {
                    dlg.ShowDialog();

                    StartFormPluginHost.GetSingleton().CurrentInpurtSkpkl = dlg.Skpkl;
                }

            });

            this.InvokeAction(action);
        }

        /// <summary>
        /// Left empty; the item only opens its two sub-items.
        /// </summary>
        private void kpTsmi_Click(object sender, EventArgs e)
        {

        }

        private void kpxzsSetingBtn_Click(object sender, EventArgs e)
        {
            // Saving with OK starts a new copy of this executable and then ends the current
            // process with exit code 0.
            SellaVia.ImportInvoiceLauncher.UserConfig.UserConfigForm userConfighDlg = new SellaVia.ImportInvoiceLauncher.UserConfig.UserConfigForm("", false);

            if (userConfighDlg.ShowDialog() == DialogResult.OK)
            {
                ProcessHelper.StartExtApp(Application.ExecutablePath);
                Environment.Exit(0);
            }
        }

        private void kpxzsGlbtn_Click(object sender, EventArgs e)
        {
            // Disposed by hand after the modal dialog closes, because no using block wraps it.
            SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg.SkpManagerForm skpForm = new SellaVia.ImportInvoiceLauncher.LauncherForm.SkpReg.SkpManagerForm();
            skpForm.ShowDialog();
            skpForm.Dispose();
        }
    }
}
