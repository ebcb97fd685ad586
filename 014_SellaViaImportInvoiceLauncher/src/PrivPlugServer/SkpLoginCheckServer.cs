/*
 * Plugin that receives user-login requests and echoes back the ones of type SkpLogin as login
 * replies, using the same arguments. It sends no reply for other login types.
 */
using System;
using SellaVia.Cszs.SdkCore.PubSubEvent;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.CommonPluginCore.Event;
using SellaVia.CommonPluginCore.Core;

namespace SellaVia.ImportInvoiceLauncher.PrivPlugServer
{
    [PluginInfo("用户登录验证服务", PluginType.Internal, "1.0.0.0", "dev", loadOrder: 1, skipLoad: true)]
    public class SkpLoginCheckServer : ISubClientPlugin, ISubscriberRequestUserLogin, IRegisterEvent, IPublisherReplyUserLogin
    {
        /// <summary>
        ///     插件信息
        /// </summary>
        public PluginInfoAttribute PluginInfo { get; set; }

        /// <summary>
        ///     插件宿主
        /// </summary>
        public AbstractPluginHost PluginHost { get; set; }


        public void HandleRequestUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs)
        {
            var loginType = eventArgs.Data.Message.LoginType;

            // Requests of any other type return here without raising ReplyUserLoginEvent.
            // eventArgs.Data.Message must be non-null, or the read of LoginType above throws.
            if (loginType != LoginTypeEnum.SkpLogin)
            {
                //默认认定可以使用
                return;
            }

            if (ReplyUserLoginEvent != null)
            {
                ReplyUserLoginEvent.Invoke(this, eventArgs);
            }
        }

        public event EventHandler<EventBrokerArgs<UserLoginMode>> ReplyUserLoginEvent;
    }
}
