/*
 * Publishes the ReceiveOnlineStateResult topic carrying a UserLoginMode.
 * ISubscriberOnlineStateResult subscribes to the same topic string on a background thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherOnlineStateResult:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ReceiveOnlineStateResult")]
        event EventHandler<EventBrokerArgs<UserLoginMode>> ReceiveOnlineStateResultEvent;
    }
}
