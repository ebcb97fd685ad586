using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    /// <summary>
    /// 回复用户登录（如果有管理员，请提示，如果没有管理员，请提示创建）
    /// </summary>
    public interface IPublisherReplyUserLogin
    {
        /// <summary>
        /// 回复登录 数据
        /// </summary>
        [EventPublication(EventTopics.ReplyUserLogin)]
        event EventHandler<EventBrokerArgs<UserLoginMode>> ReplyUserLoginEvent;
    }
}
