/*
 * Holds the launcher's single plugin host: a static instance whose constructor loads the publish
 * and system configuration, registers itself with the event broker and sets up two arrow animation
 * effects. Navigation tracks the current module. A request for the same module raises
 * ReComeInNavigationToModuleEvent, while a different module first raises a leave event for the old
 * one and then NavigationToModuleEvent. The host also publishes load-finished and system messages,
 * stores the login reply it receives, throttles the arrow animation and shows floating tip
 * windows.
 */
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.PubSubEvent;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Mode;
using SellaVia.GDISkin.Controls.LocusEffects.Effects;
using SellaVia.GDISkin.Controls.LocusEffects.Effects.Arrow;
using SellaVia.GDISkin.Controls.LocusEffects.Effects.Framework;
using SellaVia.GDISkin.Controls.NotificationControl;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.Mode.UserConfig;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.Resource;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Cszs.SdkCore.PubSubEvent;

namespace SellaVia.Cszs.Business.LauncherForm
{
    /// <summary>
    /// 启动器插件公共类
    /// </summary>
    public class StartFormPluginHost : AbstractPluginHost,
        IPublisherLeavePluginModule,
        ISubscriberReplyUserLogin,IPublisherSysLoadFinish,
        IRegisterEvent,
        IPublisherSystemMessage,
        IPublisherNavigationPluginModule,
        IPublisherReComeInNavigationPluginModule
    {
        /// <summary>
        /// Created when the type is first used; because the constructor is public, any extra
        /// instance would also register itself with the event broker.
        /// </summary>
        private static StartFormPluginHost _startFormPluginHost = new StartFormPluginHost();
        /// <summary>
        /// Holds the two arrow effects added by LoadLocusEffect, which ShowLocusEffect looks up by
        /// name.
        /// </summary>
        private LocusEffectsProvider CszsLocusEffectsProvider
        {
            get;
            set;
        }
        /// <summary>
        /// Has no storage of its own and reads and writes the import plugin host's value.
        /// </summary>
        public string CurrentInpurtSkpkl
        {
            get { return SellaVia.ImportInvoiceLauncher.Bll.ImportInvoicePluginHost.GetSingleton().CurrentInpurtSkpkl; }
            set { SellaVia.ImportInvoiceLauncher.Bll.ImportInvoicePluginHost.GetSingleton().CurrentInpurtSkpkl = value; }
        }
        //系统配置服务
        public SystemConfigMode SystemConfig
        {
            get;
            set;
        }
        //登陆的社保经办ID
        public UserLoginMode SkpLogin
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at MinValue so the first ShowLocusEffect call always passes the three-second
        /// throttle.
        /// </summary>
        private DateTime LasShowLostEffectTm = DateTime.MinValue;

        /// <summary>
        /// 初始化界面组件工厂实现实体
        /// </summary>
        public StartFormPluginHost()
        {
            PluginHost = this;
            PublishAppConfig = PublishAppConfig.LoadFile(UpdateParamConfig.PublishAppFilePath, false);
            //订阅事件服务
            SystemConfig = SystemConfigMode.LoadFile();
            // Registration happens after the configuration is loaded, so handlers invoked through
            // the broker see a populated SystemConfig.
            EventBrokerHelper.GetSingleton().Register(this);
            //处理插件中的消息
            Logger = NLog.LogManager.GetCurrentClassLogger();
            CszsLocusEffectsProvider = new LocusEffectsProvider();
            CszsLocusEffectsProvider.FramesPerSecond = 25;
            // The provider is initialized before LoadLocusEffect adds effects to it.
            CszsLocusEffectsProvider.Initialize();
            LoadLocusEffect();

        }
        /// <summary>
        /// Adds two effects that share the bitmap, colors and timing and differ only in name,
        /// amplitude and direction (-90 versus 180 degrees); the names are the keys callers pass to
        /// ShowLocusEffect.
        /// </summary>
        public void LoadLocusEffect()
        {
            //DownFile-lostFileList 需要下载的文件
            ArrowLocusEffect ale1 = new ArrowLocusEffect();
            ale1.Name = "downFileDowoToUpLocusEffect";
            ale1.AnimationStartColor = Color.Green;
            ale1.IsPaintLeadOut = false;
            ale1.IsPaintBodyAnimation = false;
            ale1.IsPaintLeadIn = false;
            ale1.AnimationEndColor = Color.FromArgb(40, 20, 10);
            ale1.Bitmap = new Bitmap(CszsResourceHelper.GetCszsPng("DownFile"));
            ale1.ShowShadow = false;
            ale1.MovementMode = MovementMode.Culomn;
            //波动方向
            ale1.MovementCycles = 4;//波动数量 
            ale1.MovementAmplitude = 220f;
            ale1.MovementVectorAngle = -90;

            ale1.LeadInTime = 0;
            ale1.AnimationTime = 2000;
            CszsLocusEffectsProvider.AddLocusEffect(ale1);



            //downFileLeftToRightLocusEffect 需要调取的文件+安装包资料

            ArrowLocusEffect ale2 = new ArrowLocusEffect();
            ale2.Name = "downFileLeftToRightLocusEffect";
            ale2.AnimationStartColor = Color.Green;
            ale2.IsPaintLeadOut = false;
            ale2.IsPaintBodyAnimation = false;
            ale2.IsPaintLeadIn = false;
            ale2.AnimationEndColor = Color.FromArgb(40, 20, 10);
            ale2.Bitmap = new Bitmap(CszsResourceHelper.GetCszsPng("DownFile"));
            ale2.ShowShadow = false;
            ale2.MovementMode = MovementMode.Culomn;
            //波动方向
            ale2.MovementCycles = 4;//波动数量 
            ale2.MovementAmplitude = 100f;
            ale2.MovementVectorAngle = 180;

            ale2.LeadInTime = 0;
            ale2.AnimationTime = 2000;
            CszsLocusEffectsProvider.AddLocusEffect(ale2);


        }


        /// <summary>
        /// 注册启动窗体
        /// </summary>
        /// <param name="startForm"></param>
        public void RegiseterStartForm(Form startForm, Control puginPanle)
        {
            // PuginPanle is the panel that ActivePluginPanle later loads plugins into.
            PuginPanle = puginPanle;
            MainForm = startForm;
            base.RegisterPluginEventBroker(startForm);
        }

        /// <summary>
        /// 后去启动器插件实例
        /// </summary>
        /// <returns></returns>
        public static StartFormPluginHost GetSingleton()
        {
            return _startFormPluginHost;
        }

        public static StartFormPluginHost CszsPluginHost
        {
            get
            {
                return _startFormPluginHost;

            }
        }

        public override void ActivePluginPanle(TablePlugin plugin)
        {
            PluginLoader.ActivePluginPanle(PuginPanle, plugin);
        }

        /// <summary>
        /// 请求初始化主程序相关数据
        /// </summary>
        public event EventHandler<EventBrokerArgs<bool>> RequestSysLoadFinishEvent;

        /// <summary>
        /// Does nothing when no subscriber is attached.
        /// </summary>
        public void PubSystemLoadFinish(bool msg)
        {
            if (RequestSysLoadFinishEvent != null)
            {
                this.RequestSysLoadFinishEvent(this,
                    new EventBrokerArgs<bool>(new MessageData<bool>(msg)));
            }
        }



        /// <summary>
        /// 导航到相关的模块
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public void Navigation(string name, object obj = null)
        {
            lock (this)
            {

                Logger.Info(LastTabModuleName + "_" + name);
                if (LastTabModuleName == name)
                {
                    if (ReComeInNavigationToModuleEvent != null)
                    {
                        ReComeInNavigationToModuleEvent(this, new EventBrokerArgs<TabNavigationMode>(new MessageData<TabNavigationMode>(new TabNavigationMode(name, obj))));

                    }
                    return;


                }

                // LastTabModuleName is null on the first call, and LeaveModule returns early for
                // an empty name.
                LeaveModule(LastTabModuleName);
                LastTabModuleName = name;
                //发布事件到事件中心，请求导航到对应的模块
                if (NavigationToModuleEvent != null)
                {
                    NavigationToModuleEvent(this, new EventBrokerArgs<TabNavigationMode>(new MessageData<TabNavigationMode>(new TabNavigationMode(name, obj))));
                }
            }
        }


        public string LastTabModuleName
        {
            get;set;
        }

        /// <summary>
        /// 导航到相关的模块
        /// </summary>
        /// <param name="moveName"></param>
        /// <returns></returns>
        public override void NavigationToModule(string name, object obj = null)
        {
            Navigation(name, obj);
        }

        /// <summary>
        /// 离开相关的模块
        /// </summary>
        /// <param name="name"></param>
        public override void LeaveModule(string name)
        {
            // Without a previous module, no leave event is raised.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            if (LeavePluginModuleModuleEvent != null)
            {
                LeavePluginModuleModuleEvent(this, new EventBrokerArgs<string>(new MessageData<string>(name)));
            }
        }

        public event EventHandler<EventBrokerArgs<TabNavigationMode>> NavigationToModuleEvent;

        #region 事件实现
        public event EventHandler<EventBrokerArgs<string>> LeavePluginModuleModuleEvent;




        /// <summary>
        /// Stores the login that other modules publish; SkpLogin stays null until the first reply
        /// arrives.
        /// </summary>
        public void HandleReplyUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            SkpLogin = eventArgs.Data.Message;
        }

        public event EventHandler<EventBrokerArgs<List<UseNotifactionMode>>> SystemMessageEvent;
        /// <summary>
        /// 发布系统消息
        /// </summary>
        /// <param name="msg"></param>
        public override void PubSysMessage(string msg)
        {
            // Without subscribers it returns before building the notification.
            if (SystemMessageEvent == null)
            {
                return;
            }
            //发布系统消息:不考虑用户
            List<UseNotifactionMode> lst = new List<UseNotifactionMode>();

            NotifactionMode notifactionMode = new NotifactionMode();
            notifactionMode.Subject = "系统提示信息";
            notifactionMode.Body = msg;
            notifactionMode.FormAddress = "系统提示服务";
            // The null user marks the message as not tied to any particular user.
            lst.Add(new UseNotifactionMode(null, notifactionMode));
            SystemMessageEvent(this, new EventBrokerArgs<List<UseNotifactionMode>>(new MessageData<List<UseNotifactionMode>>(lst)));
        }

        #endregion



        public override void ShowLocusEffect(Form activatorForm, Point locusScreenPoint, string locusEffectName)
        {
            // Calls within three seconds of the last shown effect are dropped; the timestamp moves
            // only when an effect is actually shown.
            if (DateTime.Now.Subtract(LasShowLostEffectTm).TotalSeconds <= 3)
            {
                return;
            }
            LasShowLostEffectTm = DateTime.Now;

            // The running effect is stopped first, so only one animation plays at a time.
            CszsLocusEffectsProvider.StopActiveLocusEffect();

            CszsLocusEffectsProvider.ShowLocusEffect(activatorForm, locusScreenPoint, locusEffectName);
        }

        /// <summary>
        /// 显示气泡信息
        /// </summary>
        /// <param name="tipMsg"></param>
        public override FloatingOSDWindow ShowOsdWindows(Point point, string tipMsg, Color color, byte alpha, int fontSize, int showTimeMSec, FloatingWindow.AnimateMode animateType)
        {
            // Returns the shown window, or null if showing it throws, so callers must check for
            // null.
            FloatingOSDWindow osd = new FloatingOSDWindow();
            try
            {
                osd.Show(point, alpha, color, new Font("宋体", fontSize, FontStyle.Bold | FontStyle.Italic), showTimeMSec, animateType, 370, tipMsg);

            }
            catch (Exception)
            {

                return null;
            }
            return osd;

        }


        public event EventHandler<EventBrokerArgs<TabNavigationMode>> ReComeInNavigationToModuleEvent;
    }
}
