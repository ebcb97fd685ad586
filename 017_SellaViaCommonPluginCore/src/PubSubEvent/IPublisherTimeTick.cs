/*
 * Declares the DayTimeTick publication for Appccelerate's event broker, with an int payload that
 * ISubscriberTimeTick handlers receive.
 */
using System;
using Appccelerate.EventBroker;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;

namespace SellaVia.CommonPluginCore.PubSubEvent
{
    /// <summary>
    /// 每天（日期变化时）的时钟
    /// </summary>
    public interface IPublisherTimeTick : IRegisterEvent
    {
        [EventPublication(AbstractEventTopics.DayTimeTick)]
        event EventHandler<EventBrokerArgs<int>> RequestDayTimeTickEvent;
    }
}
