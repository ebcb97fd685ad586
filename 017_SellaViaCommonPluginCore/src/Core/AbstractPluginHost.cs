/*
 * Abstract base for the application that hosts plugins. The static PluginHost holds the current
 * host, and the instance properties expose its configuration, logger, main form, tab panel and
 * version. Derived hosts implement navigation, messages and on-screen effects, and event broker
 * registration goes through EventBrokerHelper.GetSingleton.
 */
using System.Drawing;
using System.Windows.Forms;
using NLog;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.GDISkin.Controls.NotificationControl;

namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 插件宿主
    /// </summary>
    public abstract class AbstractPluginHost
    {
        /// <summary>
        /// One lock per host instance; the property returns this same object every time, so every
        /// writer of the settings file must lock on it.
        /// </summary>
        private readonly object _dUpdatetSetingLocker = new object();

        /// <summary>
        /// 当前程序的宿主
        /// </summary>
        public static AbstractPluginHost PluginHost { get; set; }

        public PublishAppConfig PublishAppConfig { get; set; }

        public Logger Logger { get; set; }

        public Form MainForm { get; set; }

        /// <summary>
        /// 页签插件显示控件所在的面板
        /// </summary>
        public Control PuginPanle { get; set; }

        public string AppVsion { get; set; }

        /// <summary>
        /// 修改设置文件时的锁
        /// </summary>
        public object DUpdatetSetingLocker
        {
            get { return _dUpdatetSetingLocker; }
        }

        /// <summary>
        /// 向事件中心注册对象的发布与订阅
        /// </summary>
        public void RegisterPluginEventBroker(object obj)
        {
            // Pair with UnRegisterPluginEventBroker on the same object; both go through
            // EventBrokerHelper.GetSingleton.
            EventBrokerHelper.GetSingleton().Register(obj);
        }

        public void UnRegisterPluginEventBroker(object obj)
        {
            EventBrokerHelper.GetSingleton().Unregister(obj);
        }

        public abstract void NavigationToModule(string name, object obj = null);

        public abstract void LeaveModule(string name);

        public abstract void PubSysMessage(string msg);

        public abstract void ShowLocusEffect(Form activatorForm, Point locusScreenPoint, string locusEffectName);

        public abstract FloatingOSDWindow ShowOsdWindows(Point point, string tipMsg, Color color, byte alpha, int fontSize, int showTimeMSec, FloatingWindow.AnimateMode animateType);

        public abstract void ActivePluginPanle(TablePlugin plugin);
    }
}
