/*
 * Publishes UserRushPay with a RushPayDataRequestMode. UserRushPayPublicationMatcher is attached
 * on this side and the subscriber adds UserRushPaySubscriptionMatcher, so either one can filter
 * delivery.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.EventMatcher;
using SellaVia.Cszs.Mode.HttpSysData; 

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherUserRushPay
    {
        [EventPublication("topic://EventTopics.UserRushPay", typeof(UserRushPayPublicationMatcher))]
        event EventHandler<EventBrokerArgs<RushPayDataRequestMode>> RushPayDataEvent;
    }
}
