/*
 * Declares the SecondsTimeTick publication for Appccelerate's event broker. Its int payload goes
 * to subscribers, which handle it on background threads.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 每秒的时钟
    /// </summary>
    public interface IPublisherSecondsTimeTick : IRegisterEvent
    {
        [EventPublication(AbstractEventTopics.SecondsTimeTick)]
        event EventHandler<EventBrokerArgs<int>> RequestSecondsTimeTickEvent;
    }
}
