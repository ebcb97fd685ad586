/*
 * Publishes the SysnResult topic, carrying a string, through an event named SysnSysnResultEvent.
 * Subscribers run in the background.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherSysnResult:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.SysnResult")]
        event EventHandler<EventBrokerArgs<string>> SysnSysnResultEvent;
    }
}
