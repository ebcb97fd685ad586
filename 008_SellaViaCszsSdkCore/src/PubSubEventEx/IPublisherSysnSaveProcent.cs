/*
 * Publishes SysnSaveProcent with an int payload. ISubscriberSysnSaveProcent handles each value on
 * a background thread.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherSysnSaveProcent:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.SysnSaveProcent")]
        event EventHandler<EventBrokerArgs<int>> SysnSaveProcentEvent;
    }
}
