/*
 * Publishes the LoadKpVersion topic with a bool payload. The matching subscriber runs on a
 * background thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherLoadKpVersion
    {
        [EventPublication("topic://EventTopics.LoadKpVersion")]
        event EventHandler<EventBrokerArgs<bool>> LoadKpVersionEvent;
    }
}
