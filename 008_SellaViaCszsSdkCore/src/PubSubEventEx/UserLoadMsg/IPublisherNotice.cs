/*
 * Publishes Notice with a UserMsgMode. ISubscriberNotice receives it on a background thread, but
 * only when both user-message matchers allow the delivery.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface IPublisherNotice
    {
        [EventPublication("topic://EventTopics.Notice", typeof(UserMsgPublicationMatcher))]
        event EventHandler<EventBrokerArgs<UserMsgMode>> NoticeEvent;
    }
}
