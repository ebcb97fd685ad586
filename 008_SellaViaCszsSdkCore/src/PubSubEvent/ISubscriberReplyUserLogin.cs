/*
 * Receives UserLoginMode replies on the ReplyUserLogin topic raised by IPublisherReplyUserLogin.
 * OnPublisher runs the handler on the raising thread before the publish call returns.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface ISubscriberReplyUserLogin
    {
        /// <summary>
        /// 回复登录 数据
        /// </summary>
        [EventSubscription(EventTopics.ReplyUserLogin, typeof(OnPublisher))]
        void HandleReplyUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs);
    }
}
