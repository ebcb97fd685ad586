/*
 * Publishes the ReadTabMsg topic with a GeneralMsgMode, the same payload type as ReadMsg.
 * ISubscriberReadTabMsg handles it synchronously on the thread that raises it.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.Notice;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherTabReadMsg:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ReadTabMsg")]
        event EventHandler<EventBrokerArgs<GeneralMsgMode>> ReadTabMsgRecentEvent;
    }
}
