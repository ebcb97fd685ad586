/*
 * Forwards mouse clicks inside the application to event-broker subscribers as MouseDownEvent, and
 * stores each login reply in shared state. The constructor at once attaches to Hook.AppEvents()
 * from Gma.System.MouseKeyHook, so clicks are forwarded as soon as the plugin is created.
 * HandleReplyUserLogin writes the login to EventMatcherHelper and to the host singleton, where
 * other code can read it.
 */
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.ImportInvoiceLauncher.Mode;
using System.Windows.Forms;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.ImportInvoiceLauncher.Bll;
using SellaVia.Cszs.SdkCore.EventMatcher;
using Gma.System.MouseKeyHook;

namespace SellaVia.ImportInvoiceLauncher.PubPluginServer
{
    [PluginInfo("GlobalHookServer", SellaVia.CommonPluginCore.Core.PluginType.SubClientPlugin, "1.0.0.0", "dev", true, 1, true, true)]
    public  class GlobalHookServer : IPublisherMouseDown, IRegisterEvent, ISubClientPlugin,
        ISubscriberGlobalHook,
        ISubscriberReplyUserLogin
    {
        /// <summary>
        /// Holds the current hook source; null before subscribing and after Unsubscribe.
        /// </summary>
        private IKeyboardMouseEvents m_Events;

        public GlobalHookServer()
        {
            SubscribeApplication();
        }

        private void SubscribeApplication()
        {
            // Any earlier hook source is detached and disposed before the application hook
            // replaces it.
            Unsubscribe();
            Subscribe(Hook.AppEvents());
        }

        private void Subscribe(IKeyboardMouseEvents events)
        {
            m_Events = events;
            m_Events.MouseClick += this.M_Events_MouseClick;
        }

        private void M_Events_MouseClick(object sender, MouseEventArgs e)
        {
                // Each click raises MouseDownEvent with the library's event args; nothing happens
                // when no subscriber is attached.
                if (this.MouseDownEvent != null)
                    this.MouseDownEvent(this, new EventBrokerArgs<MouseEventArgs>(new MessageData
                        <MouseEventArgs>(e)));
        }


        private void Unsubscribe()
        {
            // Calling this with no hook attached does nothing.
            if (m_Events == null) return;
            m_Events.MouseClick -= this.M_Events_MouseClick;
            m_Events.Dispose();
            m_Events = null;
        }
        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseHook_MouseDown(object sender, MouseEventArgs e)
         {
            if (this.MouseDownEvent != null)
                this.MouseDownEvent(this, new EventBrokerArgs<System.Windows.Forms.MouseEventArgs>(new MessageData
                    <MouseEventArgs>(e)));
        }

        public  void CheckDoMouseHooKAction(bool isStart)
        {
        }

        public  event EventHandler<EventBrokerArgs<System.Windows.Forms.MouseEventArgs>> MouseDownEvent;

        /// <summary>
        /// 本插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }
        /// <summary>
        /// 宿主程序
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }



        /// <summary>
        /// 全局鼠标HOOK开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleGlobalHook(object sender,
                                     EventBrokerArgs<bool> eventArgs)
        {
            this.CheckDoMouseHooKAction(eventArgs.Data.Message);
        }

        /// <summary>
        /// 发票模块消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public void HandleReplyUserLogin(object sender,
                                                         EventBrokerArgs<UserLoginMode> eventArgs)
        {
         
            // Each login reply overwrites the stored login and the connected device details, so
            // the latest login wins.
            UserLoginMode loginModel=eventArgs.Data.Message;
            EventMatcherHelper.SkpLogin = loginModel;
            ImportInvoicePluginHost.GetSingleton().ConnectSkpxx = loginModel.RegSkpxx;
            ImportInvoicePluginHost.GetSingleton().SkpLogin = loginModel;

        }

    }

}
