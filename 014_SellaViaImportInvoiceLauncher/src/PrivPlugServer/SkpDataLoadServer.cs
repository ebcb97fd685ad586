/*
 * Plugin that passes each user-login reply it receives on as a user-load-data event. It reuses the
 * same event arguments and sets itself as the sender.
 */
using System;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.Core;

/**
 * 描述：订阅用户是否登录系统 
 * 订阅内容：用户是否登录系统的信息。
 **/
namespace SellaVia.ImportInvoiceLauncher.PrivPlugServer
{
    [PluginInfo("用户加载数据服务", PluginType.Internal, "1.0.0.0", "dev", loadOrder: 1, skipLoad: true)]
    public class SkpDataLoadServer : ISubClientPlugin, ISubscriberReplyUserLogin, IPublisherUserLoadData
    {
        #region 属性
        /// <summary>
        ///     插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }

        /// <summary>
        ///     插件宿主
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }
        #endregion
        #region 事件
        public event EventHandler<EventBrokerArgs<UserLoginMode>> UserLoadDataEvent;

        /// <summary>
        /// The login payload is neither inspected nor copied. When no handler is attached to
        /// UserLoadDataEvent, the reply goes nowhere.
        /// </summary>
        public void HandleReplyUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            if (UserLoadDataEvent != null)
            {
                UserLoadDataEvent(this, eventArgs);
            }
        }
        #endregion
    }//class
}//namespace
