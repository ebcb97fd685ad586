/*
 * Publishes the ReadMsg topic with a GeneralMsgMode. ISubscriberRecentReadMsg handles it with
 * OnPublisher, synchronously on the thread that raises the event.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherRecentReadMsg:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ReadMsg")]
        event EventHandler<EventBrokerArgs<GeneralMsgMode>> ReadMsgRecentEvent;
    }
}
