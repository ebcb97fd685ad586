/*
 * Handles RequestUserLogin events from IPublisherRequestUserLogin on the publisher's thread
 * (OnPublisher), so the handler's work completes before raising the request returns.
 */
using Appccelerate.EventBroker;
using Appccelerate.EventBroker.Handlers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface ISubscriberRequestUserLogin:IRegisterEvent
    {
        /// <summary>
        /// 请求登录数据
        /// </summary>
        [EventSubscription(EventTopics.RequestUserLogin, typeof(OnPublisher))]
        void HandleRequestUserLogin(object sender, EventBrokerArgs<UserLoginMode> eventArgs);
    }
}
