/*
 * Publishes RequestSysnDbFp with a SysnDbFpDataRquest. ISubscriberRequestSysnDbFp handles it on a
 * background thread, so the raise returns without waiting for the handler.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement; 

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherRequestSysnDbFp:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.RequestSysnDbFp")]
        event EventHandler<EventBrokerArgs<SysnDbFpDataRquest>> RequestSysnDbFpEvent;
    }
}
