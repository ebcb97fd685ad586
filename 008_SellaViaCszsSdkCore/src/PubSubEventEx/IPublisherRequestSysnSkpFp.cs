/*
 * Publishes on the RequestSysnData topic, not on a topic named after SkpFp.
 * ISubscriberRequestSysnSkpFp binds to that exact string with a background handler.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherRequestSysnSkpFp:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.RequestSysnData")]
        event EventHandler<EventBrokerArgs<SysnSkpFpDataRquest>> RequestSysnSkpFpEvent;
    }
}
