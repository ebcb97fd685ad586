/*
 * Publishes on the ReplySysnData topic despite the SkpFp in its name. ISubscriberReplySysnSkpFp
 * listens on that same string, so renaming either side breaks delivery.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.InvoiceManagement;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherReplySysnSkpFp:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.ReplySysnData")]
        event EventHandler<EventBrokerArgs<SysnSkpFpDataRquest>> ReplySysnSkpFpEvent;
    }
}
