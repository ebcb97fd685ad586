/*
 * Publishes a UserLoginMode on the RequestUserLogin topic. ISubscriberRequestUserLogin receives it
 * on the publishing thread because it subscribes with OnPublisher.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.Cszs.SdkCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEvent
{
    public interface IPublisherRequestUserLogin
    {
        /// <summary>
        /// 请求登录数据
        /// </summary>
        [EventPublication(EventTopics.RequestUserLogin)]
        event EventHandler<EventBrokerArgs<UserLoginMode>> RequestUserLoginEvent;
    }
}
