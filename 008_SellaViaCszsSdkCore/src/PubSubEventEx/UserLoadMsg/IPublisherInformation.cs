/*
 * Publishes Information with a UserMsgMode. ISubscriberInformation adds its own
 * UserMsgSubscriptionMatcher alongside this side's publication matcher.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface IPublisherInformation
    {
        [EventPublication("topic://EventTopics.Information", typeof(UserMsgPublicationMatcher))]
        event EventHandler<EventBrokerArgs<UserMsgMode>> InformationEvent;
    }
}
