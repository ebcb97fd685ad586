/*
 * Publishes ReplySysnDbFp with a SysnDbFpDataRquest, the type that RequestSysnDbFp also carries.
 * ISubscriberReplySysnDbFp receives it on a background thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement; 

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherReplySysnDbFp:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ReplySysnDbFp")]
        event EventHandler<EventBrokerArgs<SysnDbFpDataRquest>> ReplySysnDbFpEvent;
    }
}
