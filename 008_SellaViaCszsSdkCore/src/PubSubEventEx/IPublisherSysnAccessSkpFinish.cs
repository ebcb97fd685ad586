/*
 * Publishes SysnAccessSkpFinish with a string payload. The subscriber method
 * HandlerSysnAccessSkpFinish receives it on a background thread.
 */
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using System;

namespace SellaVia.Cszs.SdkCore.PubSubEventEx
{
    public interface IPublisherSysnAccessSkpFinish : IRegisterEvent
    {
        [EventPublication("topic://EventTopics.SysnAccessSkpFinish")]
        event EventHandler<EventBrokerArgs<string>> SysnAccessSkpFinishEvent;
    }
}
