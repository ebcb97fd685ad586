/*
 * Publishes a DownServerPayPdf payload on the DownServerPayPdf topic. The event name differs from
 * the topic, but only the topic string links the event to its subscribers.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.SdkCore.EventMatcher;
using SellaVia.Cszs.Mode.RushServerPay; 

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherDowServicePayPdf
    {
        [EventPublication("topic://EventTopics.DownServerPayPdf")]
        event EventHandler<EventBrokerArgs<DownServerPayPdf>> DowServicePayPdfEvent;
    }
}
