/*
 * Publishes the DocDate topic with a UserMsgMode through an event named IDocDateEvent. Delivery is
 * filtered by UserMsgPublicationMatcher.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.EventMatcher;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx.UserLoadMsg
{
    public interface IPublisherIDocDate
    {
        [EventPublication("topic://EventTopics.DocDate", typeof(UserMsgPublicationMatcher))]
        event EventHandler<EventBrokerArgs<UserMsgMode>> IDocDateEvent;
    }
}
