/*
 * Publishes SysnUploadProcent with an int payload. Unlike the save counterpart, its subscriber
 * uses OnPublisher, so handling runs synchronously with the raise.
 */
using Appccelerate.EventBroker;
using System;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherSysnUploadProcent:IRegisterEvent
    {
        [EventPublication("topic://EventTopics.SysnUploadProcent")]
        event EventHandler<EventBrokerArgs<int>> SysnSysnUploadProcentEvent;
    }
}
