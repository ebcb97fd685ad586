/*
 * Publishes RequestTaxDisFpInfor with a UserLoginMode. Its subscriber uses OnPublisher, so
 * handlers run on this publisher's thread before the raise returns.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.UserLogin;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherRequestTaxDisFpInfor:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.RequestTaxDisFpInfor")]
        event EventHandler<EventBrokerArgs<UserLoginMode>> RequestTaxDisFpInforEvent;
    }
}
