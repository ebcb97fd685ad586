/*
 * Builds the launcher's home page from a left information panel and two framed rows. The rows hold
 * the shortcut, announcement, recommended-app and information child controls, and each child is
 * registered with the plugin host's event broker. A bottom status strip shows online state, the
 * invoicing software version and whether the device is currently being accessed. Online state
 * arrives through broker events for login results and disconnects, and device access arrives
 * through a static SkpFycWorkHelper event. Updates from all three event sources go through
 * InvokeHelper.InvokeAction with this control.
 */
using SellaVia.Cszs.Launcher.HomePage.ChildControl;
using SellaVia.Cszs.Launcher.MyShortcut.ChildControl;
using SellaVia.Cszs.Launcher.RecommendedApplication;
using SellaVia.Cszs.Mode;
using SellaVia.Cszs.Mode.HttpSysData;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using SellaVia.GDISkin.Helper;
using SellaVia.Cszs.Mode.KpPlugin;
using SellaVia.Cszs.Business.KpPlugin;
using SellaVia.Cszs.Launcher;
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;
using SellaVia.Cszs.Launcher.CommControl;

namespace SellaVia.Cszs.Launcher.HomePage
{
    /// <summary>
    /// 首页控件
    /// </summary>
    public partial class HomePageControl : UserControl, SellaVia.CommonPluginCore.Core.IPluginTable, Cszs.SdkCore.PubSubEventEx.ISubscriberOnlineStateResult,
        SellaVia.CommonPluginCore.Core.IRegisterEvent, Cszs.SdkCore.PubSubEventEx.ISubscriberLoadKpVersion, Cszs.SdkCore.PubSubEvent.ISubscriberFaxDiscConnectState
    {
        /// <summary>
        /// 首页控件
        /// </summary>
        public HomePageControl()
        {
            InitializeComponent();

            // The label is cleared so the designer's placeholder never shows, and LoadKpVersion
            // fills it at the end of the constructor.
            this.kpLab.Text = "";

            // These child controls are created here rather than in the designer. Each one is added
            // to a panel and then registered with the plugin host singleton so it receives broker
            // events.
            MyAnnouncementCtl = new ChildControl.AnnouncementControl(true);
            MyInformationItemCtl = new InformationItemControl(true);
            this.RecomAppCtl = new ReCommendedAppControl();
            this.MyShortcutCtl = new MyShortcutControl(Color.FromArgb(240, 199, 94), "财税助手", AppTaxType.CSZS);

            this.SkpInforControl = new SkpInforControl();
            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this.SkpInforControl);
            this.leftPanle.Controls.Add(this.SkpInforControl);


            // firstCeramicControl1 is the upper row, with shortcuts in its middle panel and
            // announcements on the right. firstCeramicControl2 below it holds recommended apps and
            // information items.
            this.firstCeramicControl1.middlePanle.Controls.Add(MyShortcutCtl);
            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this.MyShortcutCtl);
            this.MyAnnouncementCtl.Dock = DockStyle.Fill;
            this.firstCeramicControl1.rightPanle.Controls.Add(this.MyAnnouncementCtl);
            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this.MyAnnouncementCtl);

            this.RecomAppCtl.Dock = DockStyle.Fill;
            this.firstCeramicControl2.middlePanle.Controls.Add(this.RecomAppCtl);
            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this.RecomAppCtl);

            this.MyInformationItemCtl.Dock = DockStyle.Fill;
            this.firstCeramicControl2.rightPanle.Controls.Add(this.MyInformationItemCtl);
            SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().RegisterPluginEventBroker(this.MyInformationItemCtl);

            // The page starts in the offline state, a dark grey indicator with "未上线", until
            // HandleOnlineStateResult reports a successful login.
            ShowIsOnline(false);
            this.BackColor = Color.Transparent;
            // The designer's fixed text is replaced by the host's app version followed by the
            // published configuration's version name.
            this.appVersionLable.Text = "财税助手：" + SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().AppVsion.ToString() + " " + SellaVia.Cszs.Business.LauncherForm.StartFormPluginHost.GetSingleton().PublishAppConfig.VersionName;
            LoadKpVersion();

            // Subscribing to this static event lets device-access notifications from
            // SkpFycWorkHelper reach this instance while it stays subscribed.
            SellaVia.SkpSdkApi.SkpApi.ApiHelper.SkpFycWorkHelper.RaiseSkpAccessEvent += NisecHelper_RaiseSkpAccessEvent;
        }

        /// <summary>
        /// Maps e.IsAccessing to the status text: a wait-before-invoicing message while the device
        /// is being accessed, and "就绪" otherwise.
        /// </summary>
        private void NisecHelper_RaiseSkpAccessEvent(object sender, SkpAccessEvent e)
        {
            Action updateHandler = new Action(() =>
            {
                if (e.IsAccessing)
                {
                    this.skpWorkStateLab.Text = "访问盘控盘中,请稍后进行开票...";
                }
                else {
                    this.skpWorkStateLab.Text = "就绪";
                }
            });
            // The update is handed to InvokeHelper.InvokeAction with this control, the same route
            // the other event handlers here use.
            InvokeHelper.InvokeAction(this, updateHandler);
        }

        /// <summary>
        /// 处理加载开票软件版本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleLoadKpVersion(object sender, SellaVia.CommonPluginCore.Event.EventBrokerArgs<bool> eventArgs)
        {
            // The broker's bool payload is ignored, so any load-version event re-reads the version
            // and rewrites the label and tooltip.
            Action updateHandler = new Action(() =>
            {
                this.LoadKpVersion();
            });
            InvokeHelper.InvokeAction(this, updateHandler);

        }

        /// <summary>
        /// 处理在线状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleOnlineStateResult(object sender, SellaVia.CommonPluginCore.Event.EventBrokerArgs<UserLoginMode> eventArgs)
        {
            // The page counts as online only when a reply exists and its result is true, and a
            // missing reply counts as offline. For example, result false gives the dark grey
            // indicator and "未上线".
            ReplyWarper reply = eventArgs.Data.Message.LoginReplyWarper;
            if (reply != null && reply.result)
            {
                this.ShowIsOnline(true);
            }
            else
            {
                this.ShowIsOnline(false);
            }
        }

        /// <summary>
        /// 显示在线状态
        /// </summary>
        public void ShowIsOnline(bool isOnLine)
        {
            // Sets the indicator colour and balloon tooltip together. The online tooltip includes
            // DateTime.Now, so it shows when the last successful login result was handled.
            Action updateHandler = new Action(() =>
            {
                if (isOnLine)
                {
                    this.OnLineState.BackColor = System.Drawing.Color.Green;
                    this.toolTip.SetToolTip(this.OnLineState, "已上线" + DateTime.Now.ToString());//设置鼠标放上去气泡提示
                }
                else
                {
                    this.OnLineState.BackColor = System.Drawing.Color.DarkGray;
                    this.toolTip.SetToolTip(this.OnLineState, "未上线");//设置鼠标放上去气泡提示
                }
            });
            InvokeHelper.InvokeAction(this, updateHandler);
        }



        /// <summary>
        /// 加载开票软件版本号
        /// </summary>
        public void LoadKpVersion()
        {
            // A null or empty KpFileVersion is treated as a failed load. The label then shows
            // "..." and the tooltip asks the user to start the invoicing software and click the
            // label to retry.
            var kpFileVersionMode = KpAppBussiness.LoadKpVersion();
            if (string.IsNullOrEmpty(kpFileVersionMode.KpFileVersion))
            {
                this.kpLab.Text = "...";
                this.toolTip.SetToolTip(this.kpLab,  "加载开票软件版本号失败，请启动开票软件，稍后点击该此处可以刷新开票软件版本号！");
            }
            else {
                // On success, the tooltip shows LogerFileTime, the detection time returned along
                // with the version.
                this.kpLab.Text = "开票软件版本号：" + kpFileVersionMode.KpFileVersion ;
                this.toolTip.SetToolTip(this.kpLab, "版本号检测时间：" + kpFileVersionMode.LogerFileTime.ToString());
            }
        }

        /// <summary>
        /// Clicking the version label re-runs LoadKpVersion, which is how the retry offered by the
        /// failure tooltip works.
        /// </summary>
        private void kpLab_Click(object sender, EventArgs e)
        {
            LoadKpVersion();
        }

        /// <summary>
        /// 处理设备断开连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleFaxDiscConnectState(object sender, SellaVia.CommonPluginCore.Event.EventBrokerArgs<bool> eventArgs)
        {
            // Any disconnect event marks the page offline without examining the bool payload.
            ShowIsOnline(false);
        }


        #region IPluginTable 成员

        //离开模块时调用
        public void LeaveTabNavigation()
        {
        }

        //进入模块时调用
        public void EnterTabNavigation(object obj)
        {
        }

        #endregion

    }
}
